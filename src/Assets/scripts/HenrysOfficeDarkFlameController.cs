/*
 * Makes a candle flame flicker by jumping its local position among a few offsets around where it
 * started, at random intervals of 0.05 to 0.3 seconds.
 */
using UnityEngine;

public class HenrysOfficeDarkFlameController : MonoBehaviour {

	private Vector3 OriginalPos;
	/// <summary>
	/// Starts at 0, so the first Update with any positive deltaTime already picks a new offset.
	/// </summary>
	private float swapTime;
	private float timeSinceSwap = 0;
	


		// Use this for initialization
		private void Start () 
		{
			OriginalPos = this.gameObject.transform.localPosition;
		}
	
		// Update is called once per frame
		private void Update () 
		{
			timeSinceSwap += Time.deltaTime;
			
			if (timeSinceSwap > swapTime)
			{
				timeSinceSwap = 0;
				swapTime = Random.Range(0.05f, 0.3f);
				// The integer Random.Range excludes the upper bound, so i is 0 to 4. Case 4 leaves
				// the flame where it is; after a -1 x shift, for example, it stays shifted for
				// another interval.
				int i = Random.Range(0,5);
				
				switch(i)
				{
				case 0:
					this.gameObject.transform.localPosition = OriginalPos;
					break;
				case 1:
					this.gameObject.transform.localPosition = OriginalPos + new Vector3(-1, 0, 0);
					break;
				case 2:
					this.gameObject.transform.localPosition = OriginalPos + new Vector3(0, 0.5f, 0);
					break;
				case 3:
					this.gameObject.transform.localPosition = OriginalPos + new Vector3(1, 0, 0);
					break;
				case 4:
					break;
				}
			}
		}
}
