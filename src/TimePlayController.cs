/*
 * Formats a number of seconds into hour, minute and second labels. In virtual mode the input is
 * first scaled so that convertTime maps onto fixTime. For example, with convertTime 180 and
 * fixTime 90, an input of 60 shows 30 seconds as "00:30".
 */
using UnityEngine;

public class TimePlayController : MonoBehaviour {
	public UILabel lblHour;
	public UILabel lblMin;
	public UILabel lblSec;
	public float convertTime;
	public bool isVirtual;
	float currentTime;
	public int fixTime = 90;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Init(float time)
	{
		convertTime = time;
	}
	public void SetMin(float min)
	{ 
		string h = string.Empty,m = string.Empty,s = string.Empty;
		// Virtual mode divides by convertTime, so Init must be called with a non-zero time first.
		if(isVirtual)
		{
			currentTime = min*fixTime/convertTime;
			TimeToString((int)currentTime , out h , out m,out s);
		}
		else
			TimeToString((int)min , out h , out m,out s);
		lblMin.text = m;
		lblSec.text = s;
		lblHour.text = h;
	}
	
	public static string TimeToString(int inTime,out string h, out string m, out string s)
	{
		// Each part is zero-padded to two digits, and the hour is dropped from the result and from
		// h when it is 00: 3725 gives "01:02:05", while 125 gives "02:05" with h empty.
		string r = string.Empty;
		h = string.Empty;
		m = string.Empty;
		s = string.Empty;
		h +=(inTime/3600 < 10 ? "0" : string.Empty)+(inTime/3600);
		if(h != "00")r+=  h+":";
		else
		{
			h = string.Empty;
			r = string.Empty;
		}
		m +=(inTime%3600/60 <10 ?  "0" : string.Empty)+(inTime%3600/60);
		r+=  m+":";
		s +=(inTime%3600%60 < 10 ? "0" :string.Empty)+(inTime%3600%60);
		r +=s;
		return r;
	}
}
