/*
 * Exposes the measurement store as a WCF service with JSON POST endpoints. The read operation
 * parses the filter dates and queries Measurments by parameter description, part and an inclusive
 * timestamp range through a new RTDDATASTOREEntities context. It flattens each match into a
 * MeasurementSummary. The write operation does the reverse: it resolves each summary's parameter
 * text to an ID and adds new rows, which one SaveChanges call then stores.
 */
namespace SPCAnalysisWeb
{
  using System.Collections.Generic;
  using System.Linq;
  using System.ServiceModel;
  using System.ServiceModel.Activation;
  using System.ServiceModel.Web;
  using System.Web;

  using DBLayer;
  using System;

  [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  [ServiceContract(Namespace = "SPCAnalysisWeb")]
  public class SPCService
  {
    [OperationContract]
    public void DoWork()
    {
    }

    /// <summary>
    /// WrappedRequest means the JSON body wraps the argument in a member named measFilter.
    /// </summary>
    [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
    [OperationContract]
    public MeasurementSummary[] GetMeasurmentDataArray(MeasuremntFilter measFilter)
    {
      DateTime dateFrom;

      // Parsing uses the server's current culture; an unparseable date returns null instead of a
      // fault.
      if(!DateTime.TryParse(measFilter.DateFrom, out dateFrom))
        return null;

      DateTime dateTo;

      // A DateTo with only a day parses to midnight of that day, so readings later that day fall
      // outside the inclusive upper bound.
      if(!DateTime.TryParse(measFilter.DateTo, out dateTo))
        return null;

      RTDDATASTOREEntities rtdStore = new RTDDATASTOREEntities();

      var query = from m in rtdStore.Measurments
                  where
                  (
                    m.Parameter.Description.Equals(measFilter.Parameter, StringComparison.InvariantCultureIgnoreCase) &&
                    m.PartID.Equals(measFilter.PartNo, StringComparison.InvariantCultureIgnoreCase) &&
                    (
                      m.UpdateTimeStamp >= dateFrom &&
                      m.UpdateTimeStamp <= dateTo
                    )
                  )
                  select m;

      // If nothing matches, the caller gets null rather than an empty array; the foreach below
      // then runs the query a second time.
      if(!query.Any())
        return null;

      List<MeasurementSummary> msa = new List<MeasurementSummary>();

      foreach(Measurment m in query)
      {
        // Each row lazily loads its Parameter, a null timestamp formats as an empty string, and
        // the '/' in the format becomes the culture's date separator.
        MeasurementSummary ms = new MeasurementSummary {
          PartNo = m.PartID,
          Parameter = m.Parameter.Description,
          UpdatedOn = String.Format("{0:dd/MM/yyyy}", m.UpdateTimeStamp),
          P1 = m.P1.HasValue ? m.P1.Value : 0,
          P2 = m.P2.HasValue ? m.P2.Value : 0,
          P3 = m.P3.HasValue ? m.P3.Value : 0,
          P4 = m.P4.HasValue ? m.P4.Value : 0,
          P5 = m.P5.HasValue ? m.P5.Value : 0,
          PAve = m.PAve.HasValue ? m.PAve.Value : 0,
          PRange = m.PRange.HasValue ? m.PRange.Value : 0,
          Machine = m.MachineID ?? String.Empty,
          Operator = m.Operator ?? String.Empty
        };

        msa.Add(ms);
      }

      return msa.ToArray();
    }

    [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
    [OperationContract]
    public string UpdateMeasurmentArray(MeasurementSummary[] parray)
    {
      try
      {
        RTDDATASTOREEntities rtdStore = new RTDDATASTOREEntities();

        foreach(MeasurementSummary m in parray)
        {
          // -1 marks no match, which leaves ParameterID null so the row is saved without a
          // parameter.
          int parameterId = -1;
          var searchparam = from p in rtdStore.Parameters
                            where
                            (
                              p.Description.Equals(m.Parameter, StringComparison.InvariantCultureIgnoreCase)
                            )
                            select p;

          // When several descriptions match, the first one returned is used.
          if(searchparam.Any())
            parameterId = searchparam.ToList().First().ParameterID;

          Measurment measurement = new Measurment();
          measurement.PartID = m.PartNo;
          // The time comes from the server clock; the incoming UpdatedOn is not read.
          measurement.UpdateTimeStamp = DateTime.Now;
          measurement.P1 = m.P1;
          measurement.P2 = m.P2;
          measurement.P3 = m.P3;
          measurement.P4 = m.P4;
          measurement.P5 = m.P5;
          measurement.PAve = m.PAve;
          measurement.PRange = m.PRange;
          measurement.Operator = m.Operator;
          measurement.MachineID = m.Machine;

          if (parameterId > -1)
            measurement.ParameterID = parameterId;

          rtdStore.Measurments.AddObject(measurement);
        }

        // The loop only adds rows to the context; this single call writes them all in one
        // transaction, so an exception before or during it leaves the store unchanged.
        rtdStore.SaveChanges();

        return "SUCCESS";
      }
      catch(Exception x)
      {
        // Any exception, including one from a null array, is logged through Trace and reported as
        // FAILURE instead of a fault.
        System.Diagnostics.Trace.TraceError(x.ToString());
        return "FAILURE";
      }
    }
  }
}
