	//! eEXTERNAL_REQ_TYPE
	/*!
		\brief eEXTERNAL_REQ_TYPE
			Enums for the requests sent to the platform through ExternalInterfaceHandler.
	*/
	public enum eEXTERNAL_REQ_TYPE
	{
		Initialize,
		ApplicationQuit,
		FirebaseAnalyticsEvent,
		Show_Score,
		Send_Score,
		RateApplication,
		Show_FullScreen_Ads,
		Show_Video_Ads,
	}; // enum eEXTERNAL_REQ_TYPE
