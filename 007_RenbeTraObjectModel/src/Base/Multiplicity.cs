/*
 * Holds a minimum and a maximum count as integers but exposes them as strings. Both start at 0,
 * "*" is stored as int.MaxValue, and any other text goes through int.Parse.
 */
using System;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for Multiplicity.
	/// </summary>
	public class Multiplicity
	{
		private int _MinValue;
		private int _MaxValue;
		public Multiplicity()
		{
		}

		public string MinValue
		{
			// The getter always returns digits, so after "*" is set it reads back "2147483647".
			get 
			{
				return _MinValue.ToString();
			}
			set 
			{
				if (value == "*")
					_MinValue = int.MaxValue;
				else
				{
					// Non-numeric or null text makes int.Parse throw. The exception reaches the
					// caller and the field keeps its old value.
					try
					{
						_MinValue = int.Parse(value);
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
		}
		public string MaxValue
		{
			get 
			{
				return _MaxValue.ToString();
			}
			set 
			{
				if (value == "*")
					_MaxValue = int.MaxValue;
				else
				{
					try
					{
						_MaxValue = int.Parse(value);
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
		}
	}
}
