#pragma warning disable 1591

namespace Locadora.TOB
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DB_S_LOCDVD")]
	public partial class DataClassesDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public DataClassesDataContext() : 
				base(global::Locadora.TOB.Properties.Settings.Default.DB_S_LOCDVDConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<TB_CLASSIFICACAO> TB_CLASSIFICACAOs
		{
			get
			{
				return this.GetTable<TB_CLASSIFICACAO>();
			}
		}
		
		public System.Data.Linq.Table<TB_TIPO_DVD> TB_TIPO_DVDs
		{
			get
			{
				return this.GetTable<TB_TIPO_DVD>();
			}
		}
		
		public System.Data.Linq.Table<TB_COMENTARIO> TB_COMENTARIOs
		{
			get
			{
				return this.GetTable<TB_COMENTARIO>();
			}
		}
		
		public System.Data.Linq.Table<TB_DVD> TB_DVDs
		{
			get
			{
				return this.GetTable<TB_DVD>();
			}
		}
		
		public System.Data.Linq.Table<TB_LOCACAO> TB_LOCACAOs
		{
			get
			{
				return this.GetTable<TB_LOCACAO>();
			}
		}
		
		public System.Data.Linq.Table<TB_PROPRIETARIO> TB_PROPRIETARIOs
		{
			get
			{
				return this.GetTable<TB_PROPRIETARIO>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_CLASSIFICACAO")]
	public partial class TB_CLASSIFICACAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _CO_SEQ_CLASSIFICACAO;
		
		private decimal _CO_LOCACAO;
		
		private string _GD_USUARIO;
		
		private bool _TP_CLASSIFICACAO;
		
		private string _DS_COMENTARIO;
		
		private System.DateTime _DT_CADASTRO;
		
		private EntityRef<TB_LOCACAO> _TB_LOCACAO;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnCO_SEQ_CLASSIFICACAOChanging(decimal value);
    partial void OnCO_SEQ_CLASSIFICACAOChanged();
    partial void OnCO_LOCACAOChanging(decimal value);
    partial void OnCO_LOCACAOChanged();
    partial void OnGD_USUARIOChanging(string value);
    partial void OnGD_USUARIOChanged();
    partial void OnTP_CLASSIFICACAOChanging(bool value);
    partial void OnTP_CLASSIFICACAOChanged();
    partial void OnDS_COMENTARIOChanging(string value);
    partial void OnDS_COMENTARIOChanged();
    partial void OnDT_CADASTROChanging(System.DateTime value);
    partial void OnDT_CADASTROChanged();
    #endregion
		
		public TB_CLASSIFICACAO()
		{
			this._TB_LOCACAO = default(EntityRef<TB_LOCACAO>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_CLASSIFICACAO", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal CO_SEQ_CLASSIFICACAO
		{
			get
			{
				return this._CO_SEQ_CLASSIFICACAO;
			}
			set
			{
				if ((this._CO_SEQ_CLASSIFICACAO != value))
				{
					this.OnCO_SEQ_CLASSIFICACAOChanging(value);
					this.SendPropertyChanging();
					this._CO_SEQ_CLASSIFICACAO = value;
					this.SendPropertyChanged("CO_SEQ_CLASSIFICACAO");
					this.OnCO_SEQ_CLASSIFICACAOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_LOCACAO", DbType="Decimal(18,0) NOT NULL")]
		public decimal CO_LOCACAO
		{
			get
			{
				return this._CO_LOCACAO;
			}
			set
			{
				if ((this._CO_LOCACAO != value))
				{
					if (this._TB_LOCACAO.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCO_LOCACAOChanging(value);
					this.SendPropertyChanging();
					this._CO_LOCACAO = value;
					this.SendPropertyChanged("CO_LOCACAO");
					this.OnCO_LOCACAOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GD_USUARIO", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string GD_USUARIO
		{
			get
			{
				return this._GD_USUARIO;
			}
			set
			{
				if ((this._GD_USUARIO != value))
				{
					this.OnGD_USUARIOChanging(value);
					this.SendPropertyChanging();
					this._GD_USUARIO = value;
					this.SendPropertyChanged("GD_USUARIO");
					this.OnGD_USUARIOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TP_CLASSIFICACAO", DbType="Bit NOT NULL")]
		public bool TP_CLASSIFICACAO
		{
			get
			{
				return this._TP_CLASSIFICACAO;
			}
			set
			{
				if ((this._TP_CLASSIFICACAO != value))
				{
					this.OnTP_CLASSIFICACAOChanging(value);
					this.SendPropertyChanging();
					this._TP_CLASSIFICACAO = value;
					this.SendPropertyChanged("TP_CLASSIFICACAO");
					this.OnTP_CLASSIFICACAOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_COMENTARIO", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string DS_COMENTARIO
		{
			get
			{
				return this._DS_COMENTARIO;
			}
			set
			{
				if ((this._DS_COMENTARIO != value))
				{
					this.OnDS_COMENTARIOChanging(value);
					this.SendPropertyChanging();
					this._DS_COMENTARIO = value;
					this.SendPropertyChanged("DS_COMENTARIO");
					this.OnDS_COMENTARIOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_CADASTRO", DbType="SmallDateTime NOT NULL")]
		public System.DateTime DT_CADASTRO
		{
			get
			{
				return this._DT_CADASTRO;
			}
			set
			{
				if ((this._DT_CADASTRO != value))
				{
					this.OnDT_CADASTROChanging(value);
					this.SendPropertyChanging();
					this._DT_CADASTRO = value;
					this.SendPropertyChanged("DT_CADASTRO");
					this.OnDT_CADASTROChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_LOCACAO_TB_CLASSIFICACAO", Storage="_TB_LOCACAO", ThisKey="CO_LOCACAO", OtherKey="CO_SEQ_LOCACAO", IsForeignKey=true)]
		public TB_LOCACAO TB_LOCACAO
		{
			get
			{
				return this._TB_LOCACAO.Entity;
			}
			set
			{
				TB_LOCACAO previousValue = this._TB_LOCACAO.Entity;
				if (((previousValue != value) 
							|| (this._TB_LOCACAO.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TB_LOCACAO.Entity = null;
						previousValue.TB_CLASSIFICACAOs.Remove(this);
					}
					this._TB_LOCACAO.Entity = value;
					if ((value != null))
					{
						value.TB_CLASSIFICACAOs.Add(this);
						this._CO_LOCACAO = value.CO_SEQ_LOCACAO;
					}
					else
					{
						this._CO_LOCACAO = default(decimal);
					}
					this.SendPropertyChanged("TB_LOCACAO");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_TIPO_DVD")]
	public partial class TB_TIPO_DVD : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _CO_SEQ_TIPO_DVD;
		
		private string _DS_TIPO;
		
		private EntitySet<TB_DVD> _TB_DVDs;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnCO_SEQ_TIPO_DVDChanging(decimal value);
    partial void OnCO_SEQ_TIPO_DVDChanged();
    partial void OnDS_TIPOChanging(string value);
    partial void OnDS_TIPOChanged();
    #endregion
		
		public TB_TIPO_DVD()
		{
			this._TB_DVDs = new EntitySet<TB_DVD>(new Action<TB_DVD>(this.attach_TB_DVDs), new Action<TB_DVD>(this.detach_TB_DVDs));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_TIPO_DVD", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal CO_SEQ_TIPO_DVD
		{
			get
			{
				return this._CO_SEQ_TIPO_DVD;
			}
			set
			{
				if ((this._CO_SEQ_TIPO_DVD != value))
				{
					this.OnCO_SEQ_TIPO_DVDChanging(value);
					this.SendPropertyChanging();
					this._CO_SEQ_TIPO_DVD = value;
					this.SendPropertyChanged("CO_SEQ_TIPO_DVD");
					this.OnCO_SEQ_TIPO_DVDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_TIPO", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string DS_TIPO
		{
			get
			{
				return this._DS_TIPO;
			}
			set
			{
				if ((this._DS_TIPO != value))
				{
					this.OnDS_TIPOChanging(value);
					this.SendPropertyChanging();
					this._DS_TIPO = value;
					this.SendPropertyChanged("DS_TIPO");
					this.OnDS_TIPOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_TIPO_DVD_TB_DVD", Storage="_TB_DVDs", ThisKey="CO_SEQ_TIPO_DVD", OtherKey="CO_TIPO_DVD")]
		public EntitySet<TB_DVD> TB_DVDs
		{
			get
			{
				return this._TB_DVDs;
			}
			set
			{
				this._TB_DVDs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_TB_DVDs(TB_DVD entity)
		{
			this.SendPropertyChanging();
			entity.TB_TIPO_DVD = this;
		}
		
		private void detach_TB_DVDs(TB_DVD entity)
		{
			this.SendPropertyChanging();
			entity.TB_TIPO_DVD = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_COMENTARIO")]
	public partial class TB_COMENTARIO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _CO_SEQ_COMENTARIO;
		
		private decimal _CO_DVD;
		
		private string _DS_COMENTARIO;
		
		private System.DateTime _DT_CADASTRO;
		
		private string _CO_USUARIO;
		
		private EntityRef<TB_DVD> _TB_DVD;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnCO_SEQ_COMENTARIOChanging(decimal value);
    partial void OnCO_SEQ_COMENTARIOChanged();
    partial void OnCO_DVDChanging(decimal value);
    partial void OnCO_DVDChanged();
    partial void OnDS_COMENTARIOChanging(string value);
    partial void OnDS_COMENTARIOChanged();
    partial void OnDT_CADASTROChanging(System.DateTime value);
    partial void OnDT_CADASTROChanged();
    partial void OnCO_USUARIOChanging(string value);
    partial void OnCO_USUARIOChanged();
    #endregion
		
		public TB_COMENTARIO()
		{
			this._TB_DVD = default(EntityRef<TB_DVD>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_COMENTARIO", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal CO_SEQ_COMENTARIO
		{
			get
			{
				return this._CO_SEQ_COMENTARIO;
			}
			set
			{
				if ((this._CO_SEQ_COMENTARIO != value))
				{
					this.OnCO_SEQ_COMENTARIOChanging(value);
					this.SendPropertyChanging();
					this._CO_SEQ_COMENTARIO = value;
					this.SendPropertyChanged("CO_SEQ_COMENTARIO");
					this.OnCO_SEQ_COMENTARIOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_DVD", DbType="Decimal(18,0) NOT NULL")]
		public decimal CO_DVD
		{
			get
			{
				return this._CO_DVD;
			}
			set
			{
				if ((this._CO_DVD != value))
				{
					if (this._TB_DVD.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCO_DVDChanging(value);
					this.SendPropertyChanging();
					this._CO_DVD = value;
					this.SendPropertyChanged("CO_DVD");
					this.OnCO_DVDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_COMENTARIO", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string DS_COMENTARIO
		{
			get
			{
				return this._DS_COMENTARIO;
			}
			set
			{
				if ((this._DS_COMENTARIO != value))
				{
					this.OnDS_COMENTARIOChanging(value);
					this.SendPropertyChanging();
					this._DS_COMENTARIO = value;
					this.SendPropertyChanged("DS_COMENTARIO");
					this.OnDS_COMENTARIOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_CADASTRO", DbType="SmallDateTime NOT NULL")]
		public System.DateTime DT_CADASTRO
		{
			get
			{
				return this._DT_CADASTRO;
			}
			set
			{
				if ((this._DT_CADASTRO != value))
				{
					this.OnDT_CADASTROChanging(value);
					this.SendPropertyChanging();
					this._DT_CADASTRO = value;
					this.SendPropertyChanged("DT_CADASTRO");
					this.OnDT_CADASTROChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_USUARIO", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string CO_USUARIO
		{
			get
			{
				return this._CO_USUARIO;
			}
			set
			{
				if ((this._CO_USUARIO != value))
				{
					this.OnCO_USUARIOChanging(value);
					this.SendPropertyChanging();
					this._CO_USUARIO = value;
					this.SendPropertyChanged("CO_USUARIO");
					this.OnCO_USUARIOChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_DVD_TB_COMENTARIO", Storage="_TB_DVD", ThisKey="CO_DVD", OtherKey="CO_SEQ_DVD", IsForeignKey=true)]
		public TB_DVD TB_DVD
		{
			get
			{
				return this._TB_DVD.Entity;
			}
			set
			{
				TB_DVD previousValue = this._TB_DVD.Entity;
				if (((previousValue != value) 
							|| (this._TB_DVD.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TB_DVD.Entity = null;
						previousValue.TB_COMENTARIOs.Remove(this);
					}
					this._TB_DVD.Entity = value;
					if ((value != null))
					{
						value.TB_COMENTARIOs.Add(this);
						this._CO_DVD = value.CO_SEQ_DVD;
					}
					else
					{
						this._CO_DVD = default(decimal);
					}
					this.SendPropertyChanged("TB_DVD");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
