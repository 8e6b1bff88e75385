/*
 * Holds an object lock mode and a retention length that is stored as either days or years, and
 * days win when both are nonzero. Property lists keep the length under the key for its unit and
 * drop the other key. Replication policies always receive the length converted to days, so a rule
 * rebuilt from a policy has only Days set. Retention dates, day totals, ordering and equality all
 * depend on the same days-or-years choice.
 */
using System;

namespace SybeVan.ImageManager.Interface.S3
{
	public class ObjectLockRule
	{
		public ObjectLockRule()
		{
			Mode = ObjectLockMode.None;
		}

		/// <summary>
		/// The mode is read first, and with None no period is loaded. A nonzero days value returns
		/// early, so when both keys are present only days is kept.
		/// </summary>
		public ObjectLockRule( IPropertyList props )
		{
			Mode = (ObjectLockMode)props.FindProperty<Int32>( "S3ObjectLockMode", (Int32)ObjectLockMode.None );
			if( ObjectLockMode.None == Mode )
			{
				return;
			}

			Days = props.FindProperty<UInt32>( "S3RetentionPeriodInDays", 0U );
			if( 0 != Days )
			{
				return;
			}

			Years = props.FindProperty<UInt32>( "S3RetentionPeriodInYears", 0U );

		}

		public void Save( IPropertyList props )
		{
			props.Properties["S3ObjectLockMode"] = (Int32)Mode;
			if( ObjectLockMode.None == Mode )
			{
				return;
			}

			// The period is written under its unit's key and the other key is deleted, so a later
			// load cannot pick up a stale value. With mode None both keys are left untouched.
			String alt = IsYears ? "S3RetentionPeriodInDays" : "S3RetentionPeriodInYears";
			String unitKey = IsYears ? "S3RetentionPeriodInYears" : "S3RetentionPeriodInDays";

			props.Properties[unitKey] = Period;
			props.Properties.Delete( alt );
		}


		/// <summary>
		/// A policy that is not the S3 kind is wrapped in a new S3 policy built from it, and that
		/// new policy is put on the target. The period is stored in days, so 2 years becomes 730.
		/// </summary>
		public void SaveToPolicy( ReplicationTarget target )
		{
			S3ReplicationTargetPolicy policy = target.Policy as S3ReplicationTargetPolicy;
			if( null == policy )
			{
				policy = new S3ReplicationTargetPolicy( target.Policy );
				target.Policy = policy;
			}

			policy.LockMode = this.Mode;

			if( ObjectLockMode.None != Mode )
			{
				policy.Period = GetPeriod( false );
				return;
			}

			policy.Period = 0;
		}

		public ObjectLockRule( ReplicationTargetPolicy policy ) : this()
		{
			S3ReplicationTargetPolicy s3Policy = policy as S3ReplicationTargetPolicy;
			if( null != s3Policy )
			{
				Mode = s3Policy.LockMode;
				Days = s3Policy.Period;
			}
		}

		public ObjectLockMode Mode
		{
			get;
			protected set;
		}

		public UInt32 Days
		{
			get;
			protected set;
		}

		public UInt32 Years
		{
			get;
			protected set;
		}

		public Boolean IsValid
		{
			get
			{
				// Special case where the mode is disabled, so the others values don't matter
				if( ObjectLockMode.None == this.Mode )
				{
					return true;
				}

				// We have a valid mode set, make sure we have valid values for one of the optional fields.
				return IsSet;
			}
		}

		/// <summary>
		/// This is true only for Compliance or Governance with exactly one of Days or Years
		/// nonzero. Days 30 with Years 0 passes; both zero or both nonzero fails.
		/// </summary>
		public Boolean IsSet
		{
			get
			{
				// Only these modes carry a retention period.
				if( Mode != ObjectLockMode.Compliance &&
					Mode != ObjectLockMode.Governance )
				{
					return false;
				}

				// Exactly one of days or years has to be set.
				return !( !( 0 == Days ) == !( 0 == Years ) );
			}
		}

		public UInt32 Period
		{
			get
			{
				if( Mode == ObjectLockMode.None )
				{
					return 0;
				}

				return Days == 0 ? Years : Days;
			}
		}

		public DateTime RetentionDate
		{
			get
			{
				return GetRetentionDate( DateTime.Now );
			}
		}

		public DateTime RetentionDateUTC
		{
			get
			{
				return GetRetentionDateUTC( DateTime.Now );
			}
		}

		/// <summary>
		/// With a mode set and both values zero, this still reports years.
		/// </summary>
		public Boolean IsYears
		{
			get
			{
				return Mode != ObjectLockMode.None && Days == 0;
			}
		}

		public DateTime GetRetentionDate( DateTime now )
		{
			// Mode is ignored here, so a None rule with zeros returns now unchanged.
			if( 0 == Days )
			{
				return now.AddYears( ( Int32 )Years );
			}

			return now.AddDays( ( Double )Days );
		}

		public DateTime GetRetentionDateUTC( DateTime now )
		{
			return GetRetentionDate( now ).ToUniversalTime();
		}

		public override String ToString()
		{
			if( Mode == ObjectLockMode.None )
			{
				return "None";
			}

			return String.Format( "{0}, {1} {2}", Mode.ToString(), Days != 0 ? Days : Years, Days != 0 ? "days" : "years" );
		}

		public UInt32 ToDays()
		{
			if( 0 == Days )
			{
				// Every year counts as 365 days, so 1 year ranks equal to 365 days and below 366
				// days.
				return Years * 365;
			}

			return Days;
		}

		/// <summary>
		/// The ordering operators compare ToDays only and ignore mode; a null on either side
		/// throws.
		/// </summary>
		public static Boolean operator <=( ObjectLockRule l, ObjectLockRule r )
		{
			if( null == l ||
				null == r )
			{
				throw new System.ArgumentNullException();
			}

			return l.ToDays() <= r.ToDays();
		}

		public static Boolean operator <( ObjectLockRule l, ObjectLockRule r )
		{
			if( null == l ||
				null == r )
			{
				throw new System.ArgumentNullException();
			}

			return l.ToDays() < r.ToDays();
		}

		public static Boolean operator >=( ObjectLockRule l, ObjectLockRule r )
		{
			if( null == l ||
				null == r )
			{
				throw new System.ArgumentNullException();
			}

			return l.ToDays() >= r.ToDays();
		}

		public static Boolean operator >( ObjectLockRule l, ObjectLockRule r )
		{
			if( null == l ||
				null == r )
			{
				throw new System.ArgumentNullException();
			}

			return l.ToDays() > r.ToDays();
		}

		public UInt32 GetPeriod( Boolean inYears )
		{
			UInt32 raw = Period;
			// The raw value is returned as is when it is zero or already in the requested unit.
			if( 0u == raw || IsYears == inYears )
			{
				return raw;
			}

			if( IsYears )
			{
				return raw * 365;
			}

			// Converting days to years rounds up: 366 days gives (366+364)/365 = 2, and 365 days
			// gives 1.
			return ( raw + 364 ) / 365;
		}

		public static bool operator ==( ObjectLockRule l, ObjectLockRule r )
		{
			// ReferenceEquals is used so the null checks don't call this operator again.
			Boolean lNull = Object.ReferenceEquals( l, null );
			Boolean rNull = Object.ReferenceEquals( r, null );

			if( lNull )
			{
				if( rNull )
				{
					return true;
				}

				return false;
			}
			else if( rNull )
			{
				return false;
			}

			return EqualImpl( l, r );
		}

		public static bool operator !=( ObjectLockRule l, ObjectLockRule r )
		{
			return !( l == r );
		}

		/// <summary>
		/// None, Unsupported and LegalHold are equal by mode alone. Other modes also need equal
		/// Years and Period, so 30 days is not equal to 30 years.
		/// </summary>
		private static Boolean EqualImpl( ObjectLockRule l, ObjectLockRule r )
		{
			if( ObjectLockMode.None == l.Mode &&
				ObjectLockMode.None == r.Mode )
			{
				return true;
			}

			if( ObjectLockMode.Unsupported == l.Mode &&
				ObjectLockMode.Unsupported == r.Mode )
			{
				return true;
			}

			if( ObjectLockMode.LegalHold == l.Mode &&
				ObjectLockMode.LegalHold == r.Mode )
			{
				return true;
			}

			if( l.Mode != r.Mode )
			{
				return false;
			}

			if( l.Years != r.Years )
			{
				return false;
			}

			return l.Period == r.Period;
		}
	}
}
