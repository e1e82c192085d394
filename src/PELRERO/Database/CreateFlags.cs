namespace PELRERO.Database
{
	/// <summary>
	/// Bit flags, so values combine with bitwise OR.
	/// </summary>
	[System.Flags]
	public enum CreateFlags
	{
	  None = 0,
	  ImplicitPK = 1, // create a primary key
	  ImplicitIndex = 2, // create an index for fields with column named '_id' or ending with '_id'
	  /// <summary>
	  /// Equals ImplicitPK | ImplicitIndex (1 | 2 = 3).
	  /// </summary>
	  AllImplicit = 3, // do both above
	  AutoIncPK = 4   // force PK field to be auto inc
	}
}
