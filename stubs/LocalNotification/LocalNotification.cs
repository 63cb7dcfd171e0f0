// Stand-in for the phone's local-notification service (a native plug-in on the device): nothing is shown here.
// Each notification scheduled is recorded, and printed, until it is cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    /// <summary>A notification waiting to be shown: its text and how long after scheduling it fires.</summary>
    public class Scheduled
    {
        public string Message;
        public TimeSpan Delay;
    }

    private static readonly List<Scheduled> m_scheduled = new List<Scheduled>();

    /// <summary>The notifications scheduled and not cancelled, in order.</summary>
    public static IList<Scheduled> Pending
    {
        get { return m_scheduled.AsReadOnly(); }
    }

    /// <summary>Schedules a_message to show after a_delay.</summary>
    public static void SendNotification(TimeSpan a_delay, string a_message)
    {
        m_scheduled.Add(new Scheduled { Message = a_message, Delay = a_delay });
        Debug.Log("Local notification in " + a_delay + ": " + a_message);
    }

    /// <summary>Cancels every scheduled notification.</summary>
    public static void CancelAllNotifications()
    {
        m_scheduled.Clear();
    }
}
