using System;

namespace SybeVan.ImageManager.Client.Support
{
	/// <summary>
	/// Formats the given megabytes using the most appropriate
	/// storage range.
	/// </summary>
	public class MegabyteRange
	{
		private double m_minMB;
		private double m_maxMB;
		private string m_unit;

		#region Class Members

		public static readonly MegabyteRange MegaByte = new MegabyteRange(0, Math.Pow(1024, 1), "MB");
		public static readonly MegabyteRange GigaByte = new MegabyteRange(Math.Pow(1024, 1), Math.Pow(1024, 2), "GB");
		public static readonly MegabyteRange TeraByte = new MegabyteRange(Math.Pow(1024, 2), Math.Pow(1024, 3), "TB");
		public static readonly MegabyteRange PetaByte = new MegabyteRange(Math.Pow(1024, 3), Math.Pow(1024, 4), "PB");
		public static readonly MegabyteRange ExaByte = new MegabyteRange(Math.Pow(1024, 4), Math.Pow(1024, 5), "EB");
		public static readonly MegabyteRange ZettaByte = new MegabyteRange(Math.Pow(1024, 5), Math.Pow(1024, 6) - 64, "ZB");

		/// <summary>
		/// Formats the specified megabytes to the best format.
		/// </summary>
		/// <remarks>
		/// <para>
		/// For example, 1024 megabytes will return "1.0 GB"
		/// </para>
		/// </remarks>
		/// <param name="megabytes">The megabytes.</param>
		public static string Format(double megabytes)
		{
			MegabyteRange[] ranges = new MegabyteRange[] { MegaByte, GigaByte, TeraByte, PetaByte, ExaByte, ZettaByte };

			foreach (MegabyteRange range in ranges)
			{
				if (range.Contains(megabytes))
				{
					return range.Translate(megabytes);
				}
			}

			throw new ArgumentOutOfRangeException("megabytes");
		}

		#endregion

		#region Class creation

		private MegabyteRange(double minMBInclusive, double maxMBExclusive, string unit)
		{
			m_minMB = minMBInclusive;
			m_maxMB = maxMBExclusive;
			m_unit = unit;
		}

		#endregion

		#region Public Properties

		public double MinMB
		{
			get { return m_minMB; }
		}

		public double MaxMB
		{
			get { return m_maxMB; }
		}

		public string Unit
		{
			get { return m_unit; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Determines whether this <see cref="MegabyteRange"/> Contains the specified 
		/// megabytes.
		/// </summary>
		/// <param name="megabytes">The megabytes.</param>
		/// <returns>
		/// 	<c>true</c> if this Contains the specified megabytes; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(double megabytes)
		{
			return (megabytes >= m_minMB && megabytes < MaxMB);
		}

		/// <summary>
		/// Translates the specified megabytes.
		/// </summary>
		/// <param name="megabytes">The megabytes.</param>
		public string Translate(double megabytes)
		{
			if (!(Contains(megabytes)))
			{
				throw new ArgumentOutOfRangeException("megabytes");
			}


			double result;

			if (megabytes == 0)
			{
				result = 0;
			}
			else if (megabytes < MegaByte.MaxMB)
			{
				result = megabytes;
			}
			else
			{
				result = megabytes / m_minMB;
			}

			return result.ToString("N1") + " " + m_unit;
		}

		#endregion
	}
}
