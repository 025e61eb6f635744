/*
 * Schedules four local notifications on start, with ids 100 to 103 firing 10, 20, 30 and 40
 * seconds later.
 */
using UnityEngine;
using System;

public class NotificationsTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		for(int i = 0; i < 4; i++)
		{
			BFLocalNotification.SendNotification(100+i, TimeSpan.FromSeconds(10 * (1+i)), "notification " + i, "text " + i, UIGraphicColor.ColorUIRed, true, true, true, string.Empty, BFLocalNotification.NotificationExecuteMode.Inexact);
		}
	}
}
