/*
 * Holds the search criteria for GetMeasurmentDataArray. PartNo and Parameter are matched without
 * regard to case, and the two date strings are parsed with DateTime.TryParse into an inclusive
 * range.
 */
namespace SPCAnalysisWeb
{
  using System.Runtime.Serialization;

  [DataContract (Namespace = "SPCAnalysisWeb", Name = "MeasurementFilter")]
  public class MeasuremntFilter
  {
    [DataMember (Name = "PartNo", IsRequired = true)]
    public string PartNo { get; set; }

    [DataMember (Name = "Parameter", IsRequired = true)]
    public string Parameter { get; set; }

    [DataMember (Name = "DateFrom", IsRequired = true)]
    public string DateFrom { get; set; }

    [DataMember (Name = "DateTo", IsRequired = true)]
    public string DateTo { get; set; }
  }
}
