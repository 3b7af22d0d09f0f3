/*
 * Carries one measurement row across the service's JSON contract: the part, machine, operator and
 * parameter labels, two text fields, and seven non-nullable doubles. SPCService builds these from
 * Measurment entities when reading and turns each one back into a new entity when saving.
 */
namespace SPCAnalysisWeb
{
  using System.Runtime.Serialization;

  [DataContract (Namespace = "SPCAnalysisWeb", Name = "MeasurementSummary")]
  public class MeasurementSummary
  {
    /// <summary>
    /// IsRequired means a request body that omits any of these members fails deserialization before
    /// the operation runs.
    /// </summary>
    [DataMember(Name = "PartNo", IsRequired = true)]
    public string PartNo { get; set; }

    [DataMember(Name = "Machine", IsRequired = true)]
    public string Machine { get; set; }

    [DataMember(Name = "Operator", IsRequired = true)]
    public string Operator { get; set; }

    [DataMember(Name = "Parameter", IsRequired = true)]
    public string Parameter { get; set; }

    /// <summary>
    /// On reads this holds the timestamp formatted as day/month/year text. On writes it is not
    /// read, because the server clock supplies the time.
    /// </summary>
    [DataMember(Name = "UpdatedOn", IsRequired = true)]
    public string UpdatedOn { get; set; }

    [DataMember(Name = "UpdatedBy", IsRequired = true)]
    public string UpdatedBy { get; set; }

    /// <summary>
    /// P1 to PRange cannot hold null here, so null entity values are sent as 0.
    /// </summary>
    [DataMember(Name = "P1", IsRequired = true)]
    public double P1 { get; set; }

    [DataMember(Name = "P2", IsRequired = true)]
    public double P2 { get; set; }

    [DataMember(Name = "P3", IsRequired = true)]
    public double P3 { get; set; }

    [DataMember(Name = "P4", IsRequired = true)]
    public double P4 { get; set; }

    [DataMember(Name = "P5", IsRequired = true)]
    public double P5 { get; set; }

    [DataMember(Name = "PAve", IsRequired = true)]
    public double PAve { get; set; }

    [DataMember(Name = "PRange", IsRequired = true)]
    public double PRange { get; set; }
  }
}
