namespace System.Numerics
{
	/// <summary>
	/// The BigInteger members that the game calls and that System.Numerics does not have.
	/// </summary>
	public static class BigIntegerExtension
	{
		extension( BigInteger )
		{
			public static int ToInt32( BigInteger value )
			{
				return ( int )value;
			}

			public static long ToInt64( BigInteger value )
			{
				return ( long )value;
			}

			/// <summary>
			/// value × rate^exponent, truncated, from the rate's exact decimal text (a trailing 'f'
			/// is allowed, e.g. "1.3f").
			/// </summary>
			public static BigInteger Pow( string rate, int exponent, int value )
			{
				string[] parts = rate.TrimEnd( 'f', 'F' ).Split( '.' );
				string fraction = parts.Length > 1 ? parts[1] : string.Empty;
				BigInteger numerator = BigInteger.Parse( parts[0] + fraction );
				BigInteger denominator = BigInteger.Pow( 10, fraction.Length );
				return value * BigInteger.Pow( numerator, exponent ) / BigInteger.Pow( denominator, exponent );
			}

			/// <summary>
			/// value / max as a float; both are scaled down together first, so values past double's
			/// range still give the right rate.
			/// </summary>
			public static float Rate( BigInteger value, BigInteger max )
			{
				int shift = Math.Max( 0, ( int )max.GetBitLength() - 62 );
				return ( float )( ( double )( value >> shift ) / ( double )( max >> shift ) );
			}
		}
	}
}
