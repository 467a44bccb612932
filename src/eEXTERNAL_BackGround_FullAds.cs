	//! eEXTERNAL_BackGround_FullAds
	/*!
		\brief eEXTERNAL_BackGround_FullAds
			Enums for using showing ad in background.
	*/
	public enum eEXTERNAL_BackGround_FullAds
	{
		/// <summary>
		/// Explicit values fix the integers: Activate maps to 0 and Deactivate to 1.
		/// </summary>
		Activate   = 0,
		Deactivate = 1,
		            
	}; // enum eEXTERNAL_BackGround_FullAds
