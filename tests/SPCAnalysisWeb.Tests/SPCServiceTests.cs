/*
 * Tests that host SPCService on a local port through WebServiceHost and drive it over HTTP with
 * JSON posts. One ServiceFixture is shared by every test of the class: it opens the host once and
 * inserts a Parameter row whose unique description lets posted measurements be linked. Each test
 * posts measurements through UpdateMeasurmentArray and then reads them back through
 * GetMeasurmentDataArray, filtered by part, parameter and a date range. A JSON null answer decodes
 * to a null array, which several tests expect when nothing matches or a date can't be parsed.
 */
namespace SPCAnalysisWeb.Tests
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Runtime.Serialization.Json;
  using System.ServiceModel.Web;
  using System.Text;

  using DBLayer;
  using Xunit;

  // Opens the service as the host does, with Web.config, against the database that .ci/run prepares.
  public class ServiceFixture : IDisposable
  {
    public readonly Uri Address = new Uri("http://127.0.0.1:8081/SPCService.svc/");
    /// <summary>
    /// A new value each run, so rows left in the database by earlier runs never match this run's
    /// reads.
    /// </summary>
    public readonly string Parameter = "Diameter-" + Guid.NewGuid().ToString("N");
    readonly WebServiceHost host;

    public ServiceFixture()
    {
      host = new WebServiceHost(typeof(SPCService), Address);
      host.Open();
      // Without this row the service has no parameter to link the posted measurements to, and it
      // stores them unlinked, as the last test shows for an unknown parameter.
      new RTDDATASTOREEntities().ExecuteStoreCommand("INSERT INTO \"Parameter\" (\"Description\") VALUES ({0})", Parameter);
    }

    public void Dispose()
    {
      host.Close();
    }
  }

  public class SPCServiceTests : IClassFixture<ServiceFixture>
  {
    static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
    static readonly string Tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
    readonly ServiceFixture service;
    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes and reads only its own part
    /// number.
    /// </summary>
    readonly string part = "Part-" + Guid.NewGuid().ToString("N");

    public SPCServiceTests(ServiceFixture service)
    {
      this.service = service;
    }

    string Post(string operation, string json)
    {
      using(WebClient client = new WebClient())
      {
        client.Headers[HttpRequestHeader.ContentType] = "application/json";
        return client.UploadString(new Uri(service.Address, operation), json);
      }
    }

    string Update(params string[] parameters)
    {
      // UpdatedOn is sent empty, yet the read-back expects today's date, so the date is stamped by
      // the service when it stores the row.
      return Post("UpdateMeasurmentArray", "{\"parray\":[" + string.Join(",", parameters.Select(p => "{\"PartNo\":\"" + part
        + "\",\"Machine\":\"M7\",\"Operator\":\"Ann\",\"Parameter\":\"" + p + "\",\"UpdatedOn\":\"\",\"UpdatedBy\":\"Ann\","
        + "\"P1\":1.5,\"P2\":2.5,\"P3\":3,\"P4\":4,\"P5\":5,\"PAve\":3.1,\"PRange\":3.5}")) + "]}");
    }

    MeasurementSummary[] Get(string partNo, string parameter, string dateFrom, string dateTo)
    {
      string json = Post("GetMeasurmentDataArray", "{\"measFilter\":{\"PartNo\":\"" + partNo + "\",\"Parameter\":\"" + parameter
        + "\",\"DateFrom\":\"" + dateFrom + "\",\"DateTo\":\"" + dateTo + "\"}}");
      return (MeasurementSummary[])new DataContractJsonSerializer(typeof(MeasurementSummary[])).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
    }

    [Fact]
    public void DoWorkAnswersEmpty()
    {
      Assert.Equal("", Post("DoWork", "{}"));
    }

    [Fact]
    public void UpdatedItemsAreReadBack()
    {
      Assert.Equal("\"SUCCESS\"", Update(service.Parameter));

      // Today to Tomorrow brackets the stamp the service gives at update time.
      MeasurementSummary m = Assert.Single(Get(part, service.Parameter, Today, Tomorrow));
      Assert.Equal(new object[] { part, service.Parameter, "M7", "Ann", DateTime.Today.ToString("dd/MM/yyyy"), 1.5, 2.5, 3.0, 4.0, 5.0, 3.1, 3.5 },
        new object[] { m.PartNo, m.Parameter, m.Machine, m.Operator, m.UpdatedOn, m.P1, m.P2, m.P3, m.P4, m.P5, m.PAve, m.PRange });
    }

    [Fact]
    public void UnparseableDateGivesNull()
    {
      Update(service.Parameter);

      Assert.Null(Get(part, service.Parameter, "not a date", Tomorrow));
      Assert.Null(Get(part, service.Parameter, Today, "not a date"));
    }

    [Fact]
    public void LetterCaseIsIgnoredForPartAndParameter()
    {
      Update(service.Parameter.ToUpperInvariant());

      // The row was posted in upper case and is read with different cases, but the answer carries
      // the fixture's exact spelling, so the returned Parameter comes from the linked Parameter
      // row and not from the posted text.
      Assert.Equal(service.Parameter, Assert.Single(Get(part.ToUpperInvariant(), service.Parameter.ToLowerInvariant(), Today, Tomorrow)).Parameter);
    }

    [Fact]
    public void ItemsStampedOutsideTheDatesAreNotReturned()
    {
      Update(service.Parameter);

      // Neither range covers today's stamp: the first ends at Today and the second starts at
      // Tomorrow, and each read must find nothing.
      Assert.Null(Get(part, service.Parameter, "2000-01-01", Today));
      Assert.Null(Get(part, service.Parameter, Tomorrow, "2100-01-01"));
    }

    [Fact]
    public void ItemOfUnknownParameterIsStoredUnlinkedAndNotReturned()
    {
      Assert.Equal("\"SUCCESS\"", Update(service.Parameter, "Unknown-" + part));

      Assert.Single(Get(part, service.Parameter, Today, Tomorrow));
      // Only the unknown parameter's row lacks a ParameterID, since the known one is linked, so
      // exactly one unlinked row exists for this part.
      Assert.Single(new RTDDATASTOREEntities().Measurments.Where(m => m.PartID == part && m.ParameterID == null).ToList());
    }
  }
}
