[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipAttribute("RTDDATASTOREModel", "FK_Measurment_Parameter", "Parameter", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(SPCAnalysisWeb.DBLayer.Parameter), "Measurment", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(SPCAnalysisWeb.DBLayer.Measurment), true)]

namespace SPCAnalysisWeb.DBLayer
{
  using System;
  using System.Data.Entity.Core.EntityClient;
  using System.Data.Entity.Core.Objects;
  using System.Data.Entity.Core.Objects.DataClasses;
  using System.Xml.Serialization;

  /// <summary>
  /// No Metadata Documentation available.
  /// </summary>
  public class RTDDATASTOREEntities : ObjectContext
  {
    #region Constructors - Connection String "RTDDATASTOREEntities" in config file.
  
    /// <summary>
    /// Initializes a new RTDDATASTOREEntities object using the connection string found in the 'RTDDATASTOREEntities' section of the application configuration file.
    /// </summary>
    public RTDDATASTOREEntities() : base("name=RTDDATASTOREEntities", "RTDDATASTOREEntities")
    {
    	this.ContextOptions.LazyLoadingEnabled = true;
    }

    /// <summary>
    /// Initialize a new RTDDATASTOREEntities object.
    /// </summary>
    public RTDDATASTOREEntities(string connectionString) : base(connectionString, "RTDDATASTOREEntities")
    {
    	this.ContextOptions.LazyLoadingEnabled = true;
    }
    
    /// <summary>
    /// Initialize a new RTDDATASTOREEntities object.
    /// </summary>
    public RTDDATASTOREEntities(EntityConnection connection) : base(connection, "RTDDATASTOREEntities")
    {
    	this.ContextOptions.LazyLoadingEnabled = true;
    }
    #endregion

    #region ObjectSet Properties

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public ObjectSet<Measurment> Measurments
    {
      get
      {
        if ((_Measurments == null))
        {
          _Measurments = base.CreateObjectSet<Measurment>("Measurments");
        }
        return _Measurments;
      }
    }
    private ObjectSet<Measurment> _Measurments;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public ObjectSet<Parameter> Parameters
    {
      get
      {
        if ((_Parameters == null))
        {
          _Parameters = base.CreateObjectSet<Parameter>("Parameters");
        }
        return _Parameters;
      }
    }
    private ObjectSet<Parameter> _Parameters;

    #endregion

    #region AddTo Methods

    /// <summary>
    /// Deprecated Method for adding a new object to the Measurments EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
    /// </summary>
    public void AddToMeasurments(Measurment measurment)
    {
      base.AddObject("Measurments", measurment);
    }

    /// <summary>
    /// Deprecated Method for adding a new object to the Parameters EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
    /// </summary>
    public void AddToParameters(Parameter parameter)
    {
      base.AddObject("Parameters", parameter);
    }

    #endregion

  }
}
