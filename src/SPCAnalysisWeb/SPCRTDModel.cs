/*
 * Defines the two tracked entity types of RTDDATASTOREModel: measurements and the parameters they
 * may refer to. A measurement holds five nullable doubles P1 to P5, plus PAve and PRange. Each
 * scalar setter runs a partial Changing hook, notifies change tracking, stores the validated
 * value, notifies again and then runs a Changed hook, so the ObjectContext from the designer file
 * records every edit before SaveChanges. The FK_Measurment_Parameter association links many
 * measurements to zero or one parameter, and each end reads it through the RelationshipManager.
 * Both types are data contracts with IsReference set, so the cycle between a measurement and its
 * parameter can be serialized.
 */
namespace SPCAnalysisWeb.DBLayer
{
  using System;
  using System.ComponentModel;
  using System.Data.Entity.Core.EntityClient;
  using System.Data.Entity.Core.Objects;
  using System.Data.Entity.Core.Objects.DataClasses;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  /// <summary>
  /// No Metadata Documentation available.
  /// </summary>
  [Serializable()]
  [DataContract(IsReference=true)]
  [EdmEntityType(NamespaceName="RTDDATASTOREModel", Name="Measurment")]
  public partial class Measurment : EntityObject
  {
    #region Factory Method
    /// <summary>
    /// Create a new Measurment object.
    /// </summary>
    /// <param name="measurementID">Initial value of the MeasurementID property.</param>
    public static Measurment CreateMeasurment(global::System.Int32 measurementID)
    {
      // The factory sets only the key; every other scalar stays null and no parameter is linked
      // until one is assigned.
      Measurment measurment = new Measurment();
      // This goes through the setter, so an ID of 0 equals the field's default, the setter body is
      // skipped, and the result is the same.
      measurment.MeasurementID = measurementID;
      return measurment;
    }
    #endregion
    #region Primitive Properties

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
    public global::System.Int32 MeasurementID
    {
      // Entity key of the row; the service never assigns it when it adds new measurements.
      get
      {
        return _MeasurementID;
      }
      set
      {
        // Unlike the other setters, which notify on every assignment even of an equal value, the
        // key setter skips its hooks and notifications when the value is unchanged.
        if (_MeasurementID != value)
        {
          // The Changing hook and ReportPropertyChanging run before the field is written so
          // tracking can keep the original value; ReportPropertyChanged afterwards marks the
          // property modified.
          OnMeasurementIDChanging(value);
          ReportPropertyChanging("MeasurementID");
          _MeasurementID = StructuralObject.SetValidValue(value);
          ReportPropertyChanged("MeasurementID");
          OnMeasurementIDChanged();
        }
      }
    }
    private global::System.Int32 _MeasurementID;
    /// <summary>
    /// These partial hooks have no body in this part of the class; calling them does nothing unless
    /// another part of the partial class implements them.
    /// </summary>
    partial void OnMeasurementIDChanging(global::System.Int32 value);
    partial void OnMeasurementIDChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public global::System.String PartID
    {
      // The service's query compares this case-insensitively with the filter's PartNo, and saves
      // copy PartNo into it unchanged.
      get
      {
        return _PartID;
      }
      set
      {
        OnPartIDChanging(value);
        ReportPropertyChanging("PartID");
        // Passing true lets SetValidValue accept null; passing false would make it raise a
        // constraint error for a null string.
        _PartID = StructuralObject.SetValidValue(value, true);
        ReportPropertyChanged("PartID");
        OnPartIDChanged();
      }
    }
    private global::System.String _PartID;
    partial void OnPartIDChanging(global::System.String value);
    partial void OnPartIDChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public global::System.String MachineID
    {
      // A null machine reaches the service's clients as an empty Machine string.
      get
      {
        return _MachineID;
      }
      set
      {
        OnMachineIDChanging(value);
        ReportPropertyChanging("MachineID");
        _MachineID = StructuralObject.SetValidValue(value, true);
        ReportPropertyChanged("MachineID");
        OnMachineIDChanged();
      }
    }
    private global::System.String _MachineID;
    partial void OnMachineIDChanging(global::System.String value);
    partial void OnMachineIDChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Int32> ParameterID
    {
      // Nullable ID of the linked parameter; the service sets it only when a description lookup
      // succeeds, otherwise it stays null and the measurement has no parameter.
      get
      {
        return _ParameterID;
      }
      set
      {
        OnParameterIDChanging(value);
        ReportPropertyChanging("ParameterID");
        // Because the type is Nullable<int>, SetValidValue passes null through without needing a
        // nullable flag.
        _ParameterID = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("ParameterID");
        OnParameterIDChanged();
      }
    }
    private Nullable<global::System.Int32> _ParameterID;
    partial void OnParameterIDChanging(Nullable<global::System.Int32> value);
    partial void OnParameterIDChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.DateTime> UpdateTimeStamp
    {
      // The service filters on this with an inclusive range and sets it from DateTime.Now on
      // insert; a null stamp fails both bounds, so such rows are never returned.
      get
      {
        return _UpdateTimeStamp;
      }
      set
      {
        OnUpdateTimeStampChanging(value);
        ReportPropertyChanging("UpdateTimeStamp");
        _UpdateTimeStamp = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("UpdateTimeStamp");
        OnUpdateTimeStampChanged();
      }
    }
    private Nullable<global::System.DateTime> _UpdateTimeStamp;
    partial void OnUpdateTimeStampChanging(Nullable<global::System.DateTime> value);
    partial void OnUpdateTimeStampChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> P1
    {
      // Nullable here but a plain double in MeasurementSummary, so reads turn null into 0 and
      // writes through the service always store a number; the same holds for P2 to P5, PAve and
      // PRange.
      get
      {
        return _P1;
      }
      set
      {
        OnP1Changing(value);
        ReportPropertyChanging("P1");
        _P1 = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("P1");
        OnP1Changed();
      }
    }
    private Nullable<global::System.Double> _P1;
    partial void OnP1Changing(Nullable<global::System.Double> value);
    partial void OnP1Changed();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> P2
    {
      get
      {
        return _P2;
      }
      set
      {
        // As with every nullable setter here, assigning null is stored and still reported as a
        // change.
        OnP2Changing(value);
        ReportPropertyChanging("P2");
        _P2 = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("P2");
        OnP2Changed();
      }
    }
    private Nullable<global::System.Double> _P2;
    partial void OnP2Changing(Nullable<global::System.Double> value);
    partial void OnP2Changed();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> P3
    {
      get
      {
        return _P3;
      }
      set
      {
        OnP3Changing(value);
        ReportPropertyChanging("P3");
        _P3 = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("P3");
        OnP3Changed();
      }
    }
    private Nullable<global::System.Double> _P3;
    partial void OnP3Changing(Nullable<global::System.Double> value);
    partial void OnP3Changed();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> P4
    {
      get
      {
        return _P4;
      }
      set
      {
        OnP4Changing(value);
        ReportPropertyChanging("P4");
        _P4 = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("P4");
        OnP4Changed();
      }
    }
    private Nullable<global::System.Double> _P4;
    partial void OnP4Changing(Nullable<global::System.Double> value);
    partial void OnP4Changed();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> P5
    {
      get
      {
        return _P5;
      }
      set
      {
        OnP5Changing(value);
        ReportPropertyChanging("P5");
        _P5 = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("P5");
        OnP5Changed();
      }
    }
    private Nullable<global::System.Double> _P5;
    partial void OnP5Changing(Nullable<global::System.Double> value);
    partial void OnP5Changed();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> PAve
    {
      // Stored as supplied; nothing in this class computes it from P1 to P5, and the service
      // copies it straight from the client.
      get
      {
        return _PAve;
      }
      set
      {
        OnPAveChanging(value);
        ReportPropertyChanging("PAve");
        _PAve = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("PAve");
        OnPAveChanged();
      }
    }
    private Nullable<global::System.Double> _PAve;
    partial void OnPAveChanging(Nullable<global::System.Double> value);
    partial void OnPAveChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public global::System.String Operator
    {
      // Null is allowed; the service maps a null operator to an empty string when reading.
      get
      {
        return _Operator;
      }
      set
      {
        OnOperatorChanging(value);
        ReportPropertyChanging("Operator");
        _Operator = StructuralObject.SetValidValue(value, true);
        ReportPropertyChanged("Operator");
        OnOperatorChanged();
      }
    }
    private global::System.String _Operator;
    partial void OnOperatorChanging(global::System.String value);
    partial void OnOperatorChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public Nullable<global::System.Double> PRange
    {
      // Like PAve, the value is taken as given rather than derived from the five values.
      get
      {
        return _PRange;
      }
      set
      {
        OnPRangeChanging(value);
        ReportPropertyChanging("PRange");
        _PRange = StructuralObject.SetValidValue(value);
        ReportPropertyChanged("PRange");
        OnPRangeChanged();
      }
    }
    private Nullable<global::System.Double> _PRange;
    partial void OnPRangeChanging(Nullable<global::System.Double> value);
    partial void OnPRangeChanged();

    #endregion

    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmRelationshipNavigationProperty("RTDDATASTOREModel", "FK_Measurment_Parameter", "Parameter")]
    [XmlIgnore]
    [SoapIgnore]
    public Parameter Parameter
    {
      // Reads the single end of FK_Measurment_Parameter; because the context constructors enable
      // lazy loading, an attached measurement loads its parameter on first access, and null means
      // no linked parameter.
      get
      {
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Parameter>("RTDDATASTOREModel.FK_Measurment_Parameter", "Parameter").Value;
      }
      // Assigning sets the reference end of the association, which the context keeps in step with
      // the parameter's Measurments collection.
      set
      {
        ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Parameter>("RTDDATASTOREModel.FK_Measurment_Parameter", "Parameter").Value = value;
      }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [BrowsableAttribute(false)]
    [DataMember()]
    public EntityReference<Parameter> ParameterReference
    {
      get
      {
        // Returns the EntityReference itself, which allows an explicit Load or IsLoaded check
        // instead of going through Value.
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Parameter>("RTDDATASTOREModel.FK_Measurment_Parameter", "Parameter");
      }
      set
      {
        // A null assignment is ignored, so the current reference stays; a non-null one is
        // installed through InitializeRelatedReference.
        if ((value != null))
        {
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Parameter>("RTDDATASTOREModel.FK_Measurment_Parameter", "Parameter", value);
        }
      }
    }
    #endregion

  }
  /// <summary>
  /// No Metadata Documentation available.
  /// </summary>
  [Serializable()]
  [DataContract(IsReference=true)]
  [EdmEntityType(NamespaceName="RTDDATASTOREModel", Name="Parameter")]
  public partial class Parameter : EntityObject
  {
    #region Factory Method
    /// <summary>
    /// Create a new Parameter object.
    /// </summary>
    /// <param name="parameterID">Initial value of the ParameterID property.</param>
    public static Parameter CreateParameter(global::System.Int32 parameterID)
    {
      // Like the Measurment factory, this sets only the key, and Description stays null.
      Parameter parameter = new Parameter();
      parameter.ParameterID = parameterID;
      return parameter;
    }
    #endregion
    #region Primitive Properties

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
    public global::System.Int32 ParameterID
    {
      get
      {
        return _ParameterID;
      }
      set
      {
        // The same unchanged-value guard as the measurement key: assigning the current ID raises
        // no notifications.
        if (_ParameterID != value)
        {
          OnParameterIDChanging(value);
          ReportPropertyChanging("ParameterID");
          _ParameterID = StructuralObject.SetValidValue(value);
          ReportPropertyChanged("ParameterID");
          OnParameterIDChanged();
        }
      }
    }
    private global::System.Int32 _ParameterID;
    partial void OnParameterIDChanging(global::System.Int32 value);
    partial void OnParameterIDChanged();

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
    public global::System.String Description
    {
      // The service matches this text case-insensitively both to filter reads and to find the ID
      // for incoming rows, so the parameter is looked up by its description.
      get
      {
        return _Description;
      }
      set
      {
        OnDescriptionChanging(value);
        ReportPropertyChanging("Description");
        _Description = StructuralObject.SetValidValue(value, true);
        ReportPropertyChanged("Description");
        OnDescriptionChanged();
      }
    }
    private global::System.String _Description;
    partial void OnDescriptionChanging(global::System.String value);
    partial void OnDescriptionChanged();

    #endregion

    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMember()]
    [EdmRelationshipNavigationProperty("RTDDATASTOREModel", "FK_Measurment_Parameter", "Measurment")]
    [XmlIgnore]
    [SoapIgnore]
    public EntityCollection<Measurment> Measurments
    {
      get
      {
        // Returns the many side of the association; with lazy loading on, an attached parameter
        // fills it on first enumeration.
        return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Measurment>("RTDDATASTOREModel.FK_Measurment_Parameter", "Measurment");
      }
      set
      {
      	// Null is ignored here as well, which keeps the existing collection.
      	if ((value != null))
      	{
          ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Measurment>("RTDDATASTOREModel.FK_Measurment_Parameter", "Measurment", value);
      	}
      }
    }
    #endregion

  }
}
