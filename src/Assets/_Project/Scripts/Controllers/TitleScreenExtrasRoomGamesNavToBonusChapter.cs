/*
 * Component with empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

public class TitleScreenExtrasRoomGamesNavToBonusChapter : MonoBehaviour
{			
		void Start ()
		{
	
		}

		void Update ()
		{
	
		}
}
