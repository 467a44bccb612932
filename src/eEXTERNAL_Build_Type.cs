	//! eEXTERNAL_Build_Type
	/*!
		\brief eEXTERNAL_Build_Type
			Enums with external useful values.
	*/
	public enum eEXTERNAL_Build_Type
	{
		/// <summary>
		/// Explicit values fix the integers 0, 1 and 2 for stored or compared values.
		/// </summary>
		Free    = 0,
		Premium = 1,
		Custom  = 2
	}; // enum eEXTERNAL_Build_Type
