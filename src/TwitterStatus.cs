/*
 * Holds one decoded status object. It keeps the object re-serialized as raw JSON text, with its
 * text and geo fields stored as strings.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public class TwitterStatus
{
	private string _rawJSON;
	
	//String attributes
	private string _text;
	private string _geo;	
	
	public TwitterStatus(System.Collections.IDictionary JSON)
	{
		_rawJSON = ANMiniJSON.Json.Serialize(JSON);
		
		// A null value becomes an empty string through Convert.ToString.
		_text = Convert.ToString(JSON["text"]);
		_geo = Convert.ToString(JSON["geo"]);
	}

	public string rawJSON{
		get{
			return _rawJSON;
		}
	}
	
	public string text{
		get{
			return _text;
		}
	}
	
	public string geo{
		get{
			return _geo;
		}
	}		
}
