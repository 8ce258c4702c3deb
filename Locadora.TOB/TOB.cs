/*
 * Maps three SQL Server tables to LINQ to SQL entity classes: DVDs, rentals and owners. Each
 * scalar column property keeps its value in a private field, returns early when the new value
 * equals the old one, and otherwise raises PropertyChanging before the store and PropertyChanged
 * after it, so a tracking DataContext sees the change. TB_DVD and TB_LOCACAO are linked in both
 * directions: the DVD holds an EntitySet of rentals, and each rental holds an EntityRef to its DVD
 * plus the raw CO_DVD key. The set's attach/detach callbacks and the reference setter keep both
 * sides and the key in step. TB_PROPRIETARIO has no mapped associations, and
 * TB_DVD.CO_PROPRIETARIO is only a plain string column.
 */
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

	/// <summary>
	/// Row of dbo.TB_DVD. It owns two child collections, comments and rentals, both joined on
	/// CO_SEQ_DVD = CO_DVD. It also has an optional parent TB_TIPO_DVD joined on CO_TIPO_DVD.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_DVD")]
	public class TB_DVD : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging event of every DVD. Its empty property
		/// name means listeners learn that something is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Filled by the database identity column. AutoSync.OnInsert reads the generated value back
		/// after an insert, so a new DVD shows 0 until it has been submitted.
		/// </summary>
		private decimal _CO_SEQ_DVD;
		
		private string _CO_PROPRIETARIO;
		
		/// <summary>
		/// Raw nullable foreign key that mirrors _TB_TIPO_DVD. Once the reference holds a value,
		/// only the TB_TIPO_DVD setter changes this field.
		/// </summary>
		private System.Nullable<decimal> _CO_TIPO_DVD;
		
		private int _CO_GENERO;
		
		private string _DS_TITULO;
		
		private string _DS_ATOR_PRINCIPAL;
		
		private string _DS_DIRETOR;
		
		private string _DS_SINOPSE;
		
		private string _DS_URL_TRAILER;
		
		private System.Nullable<decimal> _NU_DURACAO;
		
		private System.Nullable<int> _NU_QUANTIDADE;
		
		private System.Nullable<int> _NU_NOTA;
		
		private bool _FL_LOCADO;
		
		private EntitySet<TB_COMENTARIO> _TB_COMENTARIOs;
		
		private EntitySet<TB_LOCACAO> _TB_LOCACAOs;
		
		/// <summary>
		/// Starts empty. HasLoadedOrAssignedValue becomes true once the type is loaded or assigned,
		/// and from then on the CO_TIPO_DVD setter refuses direct changes.
		/// </summary>
		private EntityRef<TB_TIPO_DVD> _TB_TIPO_DVD;
		
		public TB_DVD()
		{
			// Through these delegates, EntitySet calls attach_/detach_ whenever a child is added
			// or removed. Each call repoints the child's TB_DVD, so adding a comment or rental
			// here also sets its parent.
			this._TB_COMENTARIOs = new EntitySet<TB_COMENTARIO>(new Action<TB_COMENTARIO>(this.attach_TB_COMENTARIOs), new Action<TB_COMENTARIO>(this.detach_TB_COMENTARIOs));
			this._TB_LOCACAOs = new EntitySet<TB_LOCACAO>(new Action<TB_LOCACAO>(this.attach_TB_LOCACAOs), new Action<TB_LOCACAO>(this.detach_TB_LOCACAOs));
			// A default EntityRef has no loaded or assigned value, so a new DVD may set
			// CO_TIPO_DVD directly until TB_TIPO_DVD is first touched.
			this._TB_TIPO_DVD = default(EntityRef<TB_TIPO_DVD>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_DVD", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal CO_SEQ_DVD
		{
			get
			{
				return this._CO_SEQ_DVD;
			}
			set
			{
				// Equal values return before any event fires, so reassigning the same number
				// leaves the entity unmarked.
				if ((this._CO_SEQ_DVD != value))
				{
					this.SendPropertyChanging();
					this._CO_SEQ_DVD = value;
					this.SendPropertyChanged("CO_SEQ_DVD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_PROPRIETARIO", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string CO_PROPRIETARIO
		{
			get
			{
				return this._CO_PROPRIETARIO;
			}
			set
			{
				if ((this._CO_PROPRIETARIO != value))
				{
					this.SendPropertyChanging();
					this._CO_PROPRIETARIO = value;
					this.SendPropertyChanged("CO_PROPRIETARIO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_TIPO_DVD", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> CO_TIPO_DVD
		{
			get
			{
				return this._CO_TIPO_DVD;
			}
			set
			{
				if ((this._CO_TIPO_DVD != value))
				{
					// Once the TB_TIPO_DVD reference has a value, a raw key change would disagree
					// with it, so this throws. Change the type through the TB_TIPO_DVD property
					// instead.
					if (this._TB_TIPO_DVD.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CO_TIPO_DVD = value;
					this.SendPropertyChanged("CO_TIPO_DVD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_GENERO", DbType="Int NOT NULL")]
		public int CO_GENERO
		{
			get
			{
				return this._CO_GENERO;
			}
			set
			{
				if ((this._CO_GENERO != value))
				{
					this.SendPropertyChanging();
					this._CO_GENERO = value;
					this.SendPropertyChanged("CO_GENERO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_TITULO", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string DS_TITULO
		{
			get
			{
				return this._DS_TITULO;
			}
			set
			{
				if ((this._DS_TITULO != value))
				{
					this.SendPropertyChanging();
					this._DS_TITULO = value;
					this.SendPropertyChanged("DS_TITULO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_ATOR_PRINCIPAL", DbType="VarChar(50)")]
		public string DS_ATOR_PRINCIPAL
		{
			get
			{
				return this._DS_ATOR_PRINCIPAL;
			}
			set
			{
				if ((this._DS_ATOR_PRINCIPAL != value))
				{
					this.SendPropertyChanging();
					this._DS_ATOR_PRINCIPAL = value;
					this.SendPropertyChanged("DS_ATOR_PRINCIPAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_DIRETOR", DbType="VarChar(50)")]
		public string DS_DIRETOR
		{
			get
			{
				return this._DS_DIRETOR;
			}
			set
			{
				if ((this._DS_DIRETOR != value))
				{
					this.SendPropertyChanging();
					this._DS_DIRETOR = value;
					this.SendPropertyChanged("DS_DIRETOR");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_SINOPSE", DbType="NVarChar(MAX)")]
		public string DS_SINOPSE
		{
			get
			{
				return this._DS_SINOPSE;
			}
			set
			{
				if ((this._DS_SINOPSE != value))
				{
					this.SendPropertyChanging();
					this._DS_SINOPSE = value;
					this.SendPropertyChanged("DS_SINOPSE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_URL_TRAILER", DbType="NVarChar(255)")]
		public string DS_URL_TRAILER
		{
			get
			{
				return this._DS_URL_TRAILER;
			}
			set
			{
				if ((this._DS_URL_TRAILER != value))
				{
					this.SendPropertyChanging();
					this._DS_URL_TRAILER = value;
					this.SendPropertyChanged("DS_URL_TRAILER");
				}
			}
		}
		
		/// <summary>
		/// Decimal(3,2) keeps two decimal places with at most one digit before the point. For
		/// example, 1.45 fits, while 12.5 is beyond the column's range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NU_DURACAO", DbType="Decimal(3,2)")]
		public System.Nullable<decimal> NU_DURACAO
		{
			get
			{
				return this._NU_DURACAO;
			}
			set
			{
				if ((this._NU_DURACAO != value))
				{
					this.SendPropertyChanging();
					this._NU_DURACAO = value;
					this.SendPropertyChanged("NU_DURACAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NU_QUANTIDADE", DbType="Int")]
		public System.Nullable<int> NU_QUANTIDADE
		{
			get
			{
				return this._NU_QUANTIDADE;
			}
			set
			{
				if ((this._NU_QUANTIDADE != value))
				{
					this.SendPropertyChanging();
					this._NU_QUANTIDADE = value;
					this.SendPropertyChanged("NU_QUANTIDADE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NU_NOTA", DbType="Int")]
		public System.Nullable<int> NU_NOTA
		{
			get
			{
				return this._NU_NOTA;
			}
			set
			{
				if ((this._NU_NOTA != value))
				{
					this.SendPropertyChanging();
					this._NU_NOTA = value;
					this.SendPropertyChanged("NU_NOTA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FL_LOCADO", DbType="Bit NOT NULL")]
		public bool FL_LOCADO
		{
			get
			{
				return this._FL_LOCADO;
			}
			set
			{
				if ((this._FL_LOCADO != value))
				{
					this.SendPropertyChanging();
					this._FL_LOCADO = value;
					this.SendPropertyChanged("FL_LOCADO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_DVD_TB_COMENTARIO", Storage="_TB_COMENTARIOs", ThisKey="CO_SEQ_DVD", OtherKey="CO_DVD")]
		public EntitySet<TB_COMENTARIO> TB_COMENTARIOs
		{
			get
			{
				return this._TB_COMENTARIOs;
			}
			set
			{
				// Assign replaces the set's contents with the given items. Items added or removed
				// go through the attach/detach callbacks, so their TB_DVD references follow.
				this._TB_COMENTARIOs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_DVD_TB_LOCACAO", Storage="_TB_LOCACAOs", ThisKey="CO_SEQ_DVD", OtherKey="CO_DVD")]
		public EntitySet<TB_LOCACAO> TB_LOCACAOs
		{
			get
			{
				return this._TB_LOCACAOs;
			}
			set
			{
				this._TB_LOCACAOs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_TIPO_DVD_TB_DVD", Storage="_TB_TIPO_DVD", ThisKey="CO_TIPO_DVD", OtherKey="CO_SEQ_TIPO_DVD", IsForeignKey=true)]
		public TB_TIPO_DVD TB_TIPO_DVD
		{
			get
			{
				return this._TB_TIPO_DVD.Entity;
			}
			set
			{
				TB_TIPO_DVD previousValue = this._TB_TIPO_DVD.Entity;
				// Proceeds when the entity differs, or when the reference was never loaded or
				// assigned. In the second case, assigning null to an untouched reference still
				// marks it assigned and resets the key.
				if (((previousValue != value) 
							|| (this._TB_TIPO_DVD.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is touched.
						// Any callback that sets this property back to null then finds no previous
						// value and returns without recursing.
						this._TB_TIPO_DVD.Entity = null;
						previousValue.TB_DVDs.Remove(this);
					}
					// The reference is stored before the new parent's Add. An attach callback that
					// assigns this DVD back then sees an equal, already-assigned value and does
					// nothing.
					this._TB_TIPO_DVD.Entity = value;
					if ((value != null))
					{
						value.TB_DVDs.Add(this);
						// Writes the field directly, because the CO_TIPO_DVD setter would throw
						// now that the reference holds a value. For example, a type with
						// CO_SEQ_TIPO_DVD 3 leaves _CO_TIPO_DVD at 3, and no separate CO_TIPO_DVD
						// event fires.
						this._CO_TIPO_DVD = value.CO_SEQ_TIPO_DVD;
					}
					else
					{
						// Clearing the type also clears the nullable key, so the row is saved with
						// no type.
						this._CO_TIPO_DVD = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("TB_TIPO_DVD");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before the field is overwritten, so a listener can still read the old value of any
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new arguments on each call so that the changed
		/// property's name is carried.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet calls this when a comment is added. It flags this DVD as changing, then points
		/// the comment's TB_DVD here.
		/// </summary>
		private void attach_TB_COMENTARIOs(TB_COMENTARIO entity)
		{
			this.SendPropertyChanging();
			entity.TB_DVD = this;
		}
		
		/// <summary>
		/// EntitySet calls this when a comment is removed. It detaches the comment by setting its
		/// TB_DVD to null.
		/// </summary>
		private void detach_TB_COMENTARIOs(TB_COMENTARIO entity)
		{
			this.SendPropertyChanging();
			entity.TB_DVD = null;
		}
		
		/// <summary>
		/// Same as for comments. Adding a rental to TB_LOCACAOs sets that rental's TB_DVD to this
		/// DVD, and its setter then copies CO_SEQ_DVD into the rental's CO_DVD.
		/// </summary>
		private void attach_TB_LOCACAOs(TB_LOCACAO entity)
		{
			this.SendPropertyChanging();
			entity.TB_DVD = this;
		}
		
		/// <summary>
		/// Setting the rental's TB_DVD to null runs its setter, which resets the rental's CO_DVD to
		/// 0.
		/// </summary>
		private void detach_TB_LOCACAOs(TB_LOCACAO entity)
		{
			this.SendPropertyChanging();
			entity.TB_DVD = null;
		}
	}
	
	/// <summary>
	/// Row of dbo.TB_LOCACAO, tying one DVD (CO_DVD) to a user key string. It owns classifications
	/// joined on CO_SEQ_LOCACAO = CO_LOCACAO.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_LOCACAO")]
	public class TB_LOCACAO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _CO_SEQ_LOCACAO;
		
		/// <summary>
		/// Non-nullable key of the rented DVD. It is kept equal to TB_DVD.CO_SEQ_DVD by the TB_DVD
		/// setter, and is 0 when no DVD is set.
		/// </summary>
		private decimal _CO_DVD;
		
		private string _CO_USUARIO;
		
		/// <summary>
		/// Both dates are nullable SmallDateTime columns, so they are stored only to minute
		/// precision.
		/// </summary>
		private System.Nullable<System.DateTime> _DT_LOCACAO;
		
		private System.Nullable<System.DateTime> _DT_DEVOLUCAO;
		
		private int _ST_LOCACAO;
		
		private EntitySet<TB_CLASSIFICACAO> _TB_CLASSIFICACAOs;
		
		private EntityRef<TB_DVD> _TB_DVD;
		
		public TB_LOCACAO()
		{
			// Same callback wiring as TB_DVD. Adding a classification here repoints that
			// classification's TB_LOCACAO to this rental.
			this._TB_CLASSIFICACAOs = new EntitySet<TB_CLASSIFICACAO>(new Action<TB_CLASSIFICACAO>(this.attach_TB_CLASSIFICACAOs), new Action<TB_CLASSIFICACAO>(this.detach_TB_CLASSIFICACAOs));
			this._TB_DVD = default(EntityRef<TB_DVD>);
		}
		
		/// <summary>
		/// Database identity key, read back after insert, so it is 0 on a rental that has not yet
		/// been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_LOCACAO", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal CO_SEQ_LOCACAO
		{
			get
			{
				return this._CO_SEQ_LOCACAO;
			}
			set
			{
				if ((this._CO_SEQ_LOCACAO != value))
				{
					this.SendPropertyChanging();
					this._CO_SEQ_LOCACAO = value;
					this.SendPropertyChanged("CO_SEQ_LOCACAO");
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
					// Same guard as TB_DVD.CO_TIPO_DVD. Once TB_DVD is loaded or assigned, the key
					// can only change through that property.
					if (this._TB_DVD.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CO_DVD = value;
					this.SendPropertyChanged("CO_DVD");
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
					this.SendPropertyChanging();
					this._CO_USUARIO = value;
					this.SendPropertyChanged("CO_USUARIO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_LOCACAO", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> DT_LOCACAO
		{
			get
			{
				return this._DT_LOCACAO;
			}
			set
			{
				if ((this._DT_LOCACAO != value))
				{
					this.SendPropertyChanging();
					this._DT_LOCACAO = value;
					this.SendPropertyChanged("DT_LOCACAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_DEVOLUCAO", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> DT_DEVOLUCAO
		{
			get
			{
				return this._DT_DEVOLUCAO;
			}
			set
			{
				if ((this._DT_DEVOLUCAO != value))
				{
					this.SendPropertyChanging();
					this._DT_DEVOLUCAO = value;
					this.SendPropertyChanged("DT_DEVOLUCAO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ST_LOCACAO", DbType="Int NOT NULL")]
		public int ST_LOCACAO
		{
			get
			{
				return this._ST_LOCACAO;
			}
			set
			{
				if ((this._ST_LOCACAO != value))
				{
					this.SendPropertyChanging();
					this._ST_LOCACAO = value;
					this.SendPropertyChanged("ST_LOCACAO");
				}
			}
		}
		
		/// <summary>
		/// Assign swaps the whole collection, and the attach/detach callbacks repoint each added or
		/// removed classification.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_LOCACAO_TB_CLASSIFICACAO", Storage="_TB_CLASSIFICACAOs", ThisKey="CO_SEQ_LOCACAO", OtherKey="CO_LOCACAO")]
		public EntitySet<TB_CLASSIFICACAO> TB_CLASSIFICACAOs
		{
			get
			{
				return this._TB_CLASSIFICACAOs;
			}
			set
			{
				this._TB_CLASSIFICACAOs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TB_DVD_TB_LOCACAO", Storage="_TB_DVD", ThisKey="CO_DVD", OtherKey="CO_SEQ_DVD", IsForeignKey=true)]
		public TB_DVD TB_DVD
		{
			get
			{
				return this._TB_DVD.Entity;
			}
			set
			{
				// Compared by reference. Assigning the same DVD again is a no-op unless the
				// reference was never loaded or assigned.
				TB_DVD previousValue = this._TB_DVD.Entity;
				if (((previousValue != value) 
							|| (this._TB_DVD.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first stops a loop. Remove calls TB_DVD.detach_TB_LOCACAOs,
						// which sets this property to null; the setter then finds previous null
						// equal to the new null and returns.
						this._TB_DVD.Entity = null;
						previousValue.TB_LOCACAOs.Remove(this);
					}
					this._TB_DVD.Entity = value;
					if ((value != null))
					{
						// Add calls attach_TB_LOCACAOs, which assigns this DVD back here. Because
						// _TB_DVD.Entity already equals value, that nested call is a no-op.
						value.TB_LOCACAOs.Add(this);
						// Copies the parent's key directly, skipping the guarded CO_DVD setter.
						// For example, a DVD with CO_SEQ_DVD 7 gives CO_DVD 7, and a DVD not yet
						// inserted gives 0.
						this._CO_DVD = value.CO_SEQ_DVD;
					}
					else
					{
						// The column is not nullable, so removing the DVD sets the key to 0 rather
						// than null.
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
		
		/// <summary>
		/// Called by EntitySet on add. It marks this rental as changing, then points the
		/// classification at it.
		/// </summary>
		private void attach_TB_CLASSIFICACAOs(TB_CLASSIFICACAO entity)
		{
			this.SendPropertyChanging();
			entity.TB_LOCACAO = this;
		}
		
		/// <summary>
		/// Called by EntitySet on remove. It sets the classification's TB_LOCACAO to null.
		/// </summary>
		private void detach_TB_CLASSIFICACAOs(TB_CLASSIFICACAO entity)
		{
			this.SendPropertyChanging();
			entity.TB_LOCACAO = null;
		}
	}
	
	/// <summary>
	/// Row of dbo.TB_PROPRIETARIO. Its string primary key is not generated by the database, so the
	/// caller must set CO_SEQ_PROPRIETARIO before inserting.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TB_PROPRIETARIO")]
	public class TB_PROPRIETARIO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _CO_SEQ_PROPRIETARIO;
		
		private string _DS_NOME;
		
		private string _DS_EMAIL;
		
		/// <summary>
		/// Nothing to initialise: the class has no EntitySet or EntityRef fields.
		/// </summary>
		public TB_PROPRIETARIO()
		{
		}
		
		/// <summary>
		/// Unlike the decimal identity keys of the other tables, this key is a caller-supplied
		/// VarChar(50). Changing it fires the usual change events like any other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CO_SEQ_PROPRIETARIO", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string CO_SEQ_PROPRIETARIO
		{
			get
			{
				return this._CO_SEQ_PROPRIETARIO;
			}
			set
			{
				if ((this._CO_SEQ_PROPRIETARIO != value))
				{
					this.SendPropertyChanging();
					this._CO_SEQ_PROPRIETARIO = value;
					this.SendPropertyChanged("CO_SEQ_PROPRIETARIO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_NOME", DbType="VarChar(100)")]
		public string DS_NOME
		{
			get
			{
				return this._DS_NOME;
			}
			set
			{
				if ((this._DS_NOME != value))
				{
					this.SendPropertyChanging();
					this._DS_NOME = value;
					this.SendPropertyChanged("DS_NOME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DS_EMAIL", DbType="VarChar(100)")]
		public string DS_EMAIL
		{
			get
			{
				return this._DS_EMAIL;
			}
			set
			{
				if ((this._DS_EMAIL != value))
				{
					this.SendPropertyChanging();
					this._DS_EMAIL = value;
					this.SendPropertyChanged("DS_EMAIL");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same pattern as the other entities: one shared empty-name argument, raised before the
		/// field changes.
		/// </summary>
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
