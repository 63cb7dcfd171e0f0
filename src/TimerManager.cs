/*
 * Keeps named countdown timers that outlast restarts by storing them as one delimited string
 * through DataSaveUtility. Construction loads the saved entries and works out each one's remaining
 * time from its stored end time. Update, called each frame, ticks every Timeobject with unscaled
 * time; once a timer is up and has a callback, it fires the callback and drops the timer.
 * Callbacks are not saved, so a reloaded timer fires only after RegisterTimeEvent is called again
 * with its key, which attaches the new callback to the existing entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

[Serializable]
public class Timeobject
{
    public delegate void TimeOverDelegate();

    /// <summary>
    /// Callbacks are excluded from XML and left out of the string Save writes, so they exist only
    /// in memory.
    /// </summary>
    [XmlIgnore]
    public TimeOverDelegate m_OnTimesUp;

    [XmlIgnore]
    public TimeOverDelegate m_OnTimerCancelled;

    /// <summary>
    /// Set by Tick once the remaining time reaches zero; saved as 1 or 0.
    /// </summary>
    public bool m_isTimerUp;

    public string m_key;
    /// <summary>
    /// End and registration times are DateTime.ToString text in the current culture and are read
    /// back with DateTime.Parse.
    /// </summary>
    public string m_endTime;
    public string m_regTime;
    public double m_timeInSeconds;
    public double m_timeRemainingInSeconds;


    // not to save in file
    float m_realTimeElapsedSinceRegistration;

    public Timeobject()
    {
        
    }

    public double TimeRemainingInSeconds
    {
        get { return m_timeRemainingInSeconds; }
    }

    public float TimeElaspsedSinceBeginning
    {
        get { return m_realTimeElapsedSinceRegistration; }
    }
    ~Timeobject()
    {
        m_OnTimesUp = null;
    }

    /// <summary>
    /// Counts down by unscaled frame time, so changes to the time scale do not change its speed;
    /// after reaching zero it stops changing.
    /// </summary>
    public void Tick()
    {
        if (m_isTimerUp)
            return;

        m_timeRemainingInSeconds -= Time.unscaledDeltaTime;
        if (m_timeRemainingInSeconds <= 0)
        {
            m_isTimerUp = true;
        }
    }


    public void AdjustTimeRemaining()
    {
        DateTime endTime = DateTime.Parse(m_endTime);
        DateTime currTime = DateTime.Now;

        // If the end is 30 seconds away this gives 30; if it passed 60 seconds ago the field gets
        // -60 while remaining time is floored to 0, so the next Tick marks the timer up.
        m_realTimeElapsedSinceRegistration = (float)(endTime - currTime).TotalSeconds;

        // backup time remaining
        m_timeRemainingInSeconds = m_realTimeElapsedSinceRegistration;

        if (m_timeRemainingInSeconds < 0)
            m_timeRemainingInSeconds = 0;
    }

    public void OnTimeOver()
    {
        m_realTimeElapsedSinceRegistration = (float)(DateTime.Now - DateTime.Parse(m_regTime)).TotalSeconds;
        // Only reached through CheckTimer, which has already checked that the callback is set.
        m_OnTimesUp.Invoke();
    }

    public void OnTimerCancelled()
    {
        if (m_OnTimerCancelled != null)
            m_OnTimerCancelled.Invoke();

        m_realTimeElapsedSinceRegistration = (float)(DateTime.Now - DateTime.Parse(m_regTime)).TotalSeconds;
    }

}

[Serializable] 
public class TimerManager
{
    /* NOTE: This class is persistant in both memory and disk, hence it is necessary and s/w developer responsibility to remove invalid/deleted entries
     * from the list and save itself when time is over for that object
     *
     * NEVER FORGET TO CALL remove object after timer is over ....
    */

    public enum eUnitType
    {
        NONE,
        SECONDS,
        MINUTES,
        HOURS
    }


    Timeobject m_currObject = null;
    public Timeobject Current {
        get {
            return m_currObject;
        }}

#region CLASS VARIABLES
    public List<Timeobject> m_timerList;

#endregion @END CLASS VARIABLES  

    /// <summary>
    /// Used only by DeleteFile; saving and loading go through DataSaveUtility.
    /// </summary>
    string m_filePath = Application.persistentDataPath + "/TimeManagerData.xml";
    public TimerManager()
    {
        m_timerList = new List<Timeobject>();
        Init();
    }

     ~TimerManager()
     {
        // Runs when the garbage collector finalizes the manager.
        SaveData(this);
     }

#region CLASS METHODS 
    private void Init()
    {
        // Remaining time is rebuilt from the wall-clock end time, not the saved countdown, so time
        // that passed while the app was closed is counted.
        LoadData();
        foreach (Timeobject ob in m_timerList)
        {
            ob.AdjustTimeRemaining();
        }
        
    }
	/// <summary>
	/// Registers the time event for calling callback once the time is specified is over.
	/// Time is internally converted into seconds
	/// </summary>
	/// <param name="key">key, unique to be specified for future ref</param>
	/// <param name="m_delegate"> call back function</param>
	/// <param name="_type"> _type of the time i.e minutes,seconds, hours</param>
	/// <param name="timeInUnits">amount of time like 10,20 or 30.</param>
	public void RegisterTimeEvent(String key, Timeobject.TimeOverDelegate m_delegate, eUnitType _type, double timeInUnits, bool _ovveride = false)
    {
        // A zero or negative SECONDS value fires the callback at once and registers nothing; other
        // units are registered even at zero and fire on the first Update.
        if (_type == eUnitType.SECONDS && timeInUnits <= 0)
        {
            if (m_delegate != null)
                m_delegate.Invoke();
            return;
        }

        Timeobject obj = new Timeobject();
        // NONE counts as seconds. Example: MINUTES with 2.5 gives 150 seconds; HOURS with 1 gives
        // 3600.
        switch (_type)
        {
            case eUnitType.NONE:
            case eUnitType.SECONDS:
                obj.m_timeInSeconds = timeInUnits;
                break;
            case eUnitType.MINUTES:
                obj.m_timeInSeconds = timeInUnits * 60;
                break;
            case eUnitType.HOURS:
                obj.m_timeInSeconds = timeInUnits * 60 * 60;
                    break;
        }

        obj.m_key = key;
        obj.m_OnTimesUp = m_delegate;
        obj.m_endTime = DateTime.Now.AddSeconds(obj.m_timeInSeconds).ToString();
        obj.m_regTime = DateTime.Now.ToString();
        obj.m_timeRemainingInSeconds = obj.m_timeInSeconds;
        // For an existing key, _ovveride true replaces the entry outright with new timing and
        // callback; otherwise only the callback changes and the old timing is kept.
        if (IsKeyExist(ref key))
        {
            if (_ovveride)
                OvverrideTimeObject(obj);
            else
                UpdateTimeObject(obj);
        }
        else
        {
            m_timerList.Add(obj);
        }
    }

    public bool IsKeyExist(ref string key)
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            obj = m_timerList[i];
            if(obj.m_key == key)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false both for a running timer and for an unknown key; CheckTimer removes a timer
    /// once its callback has fired, so such a key also gives false.
    /// </summary>
    public bool IsTimeOver(ref string forKey)
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            obj = m_timerList[i];
            if (obj.m_key == forKey)
            {
                return obj.m_isTimerUp;
            }
        }
        return false;
    }

    public void RemoveTimerForKey(string _key)
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            obj = m_timerList[i];
            if (obj.m_key == _key)
            {
                // The cancel callback runs before removal, and only the first entry with this key
                // is removed.
                obj.OnTimerCancelled();
                m_timerList.RemoveAt(i);
                break;
            }
        }
    }

    public void Update()
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            // Current is left pointing at the last entry ticked, even if CheckTimer then removes
            // it.
            m_currObject = m_timerList[i];
            obj = m_timerList[i];
            obj.Tick();
            CheckTimer(obj);
        }
    }

    void CheckTimer(Timeobject _object)
    {
        // A timer that is up but has no callback stays in the list, marked up, and fires on the
        // first Update after a callback is attached.
        if (_object.m_isTimerUp && _object.m_OnTimesUp != null)
        {
            _object.OnTimeOver();
            m_timerList.Remove(_object);
        }
    }

    void OvverrideTimeObject(Timeobject _newObject)
    {
        for (int i = 0; i < m_timerList.Count; i++)
        {
            // Replaces every entry with this key, not just the first.
            if (m_timerList[i].m_key == _newObject.m_key)
            {
                // override timer
                m_timerList[i] = _newObject;
            }
        }
    }

    void UpdateTimeObject(Timeobject _newObject)
    {
        for (int i = 0; i < m_timerList.Count; i++)
        {
            // Keeps the existing end time and remaining seconds and swaps in only the callback.
            if (m_timerList[i].m_key == _newObject.m_key)
            {
                // update func with new
                m_timerList[i].m_OnTimesUp = _newObject.m_OnTimesUp;
            }
        }
    }

    /// <summary>
    /// saves the timer data of the given manager
    /// </summary>
    /// <param name="_object">manager whose timers are saved</param>
    public void SaveData(TimerManager _object)
    {
       Save(_object);
    }

    /// <summary>
    /// Writes every timer into one string and stores it under the "TimerManager" key.
    /// </summary>
    void Save(TimerManager _object)
    {
        Timeobject obj;
        string storeData = string.Empty;
        for (int i = 0; i < _object.m_timerList.Count; i++)
        {
            obj = _object.m_timerList[i];
            // Each timer becomes key~end~reg~seconds~remaining~flag plus ';', so keys must not
            // contain '~' or ';'. Example: key a, 60 seconds, 42.5 left and still running writes
            // a~end~reg~60~42.5~0; where end and reg are date text.
            storeData += obj.m_key + "~" +
                         obj.m_endTime + "~" +
                         obj.m_regTime + "~" +
                         obj.m_timeInSeconds + "~" +
                         obj.m_timeRemainingInSeconds + "~" +
                         (obj.m_isTimerUp ? "1" : "0") + ";";
        }
        // The whole list is rewritten under one key on each save, so removed timers drop out of
        // storage at the next save.
        DataSaveUtility.Instance.SetString("TimerManager", storeData);
    }


    /// <summary>
    /// Loads the saved timers into this object.
    /// </summary>
    public void LoadData()
    {
        Load();
    }

    //for loading the data
    void Load()
    {
        String gData = DataSaveUtility.Instance.GetString("TimerManager");

        // A trailing ';' leaves an empty last piece, which the empty check below skips.
        String[] data = gData.Trim().Split(';');
        if (data.Length > 0)
        {
            String[] inData;
            for (int i = 0; i < data.Length; i++)
            {
                Timeobject tData = new Timeobject();
                if (data[i].Trim() != string.Empty)
                {
                    inData = data[i].Trim().Split('~');
                    if (inData.Length > 0)
                    {
                        // Fields are read by position in the order Save writes them, with numbers
                        // parsed in the current culture.
                        tData.m_key = inData[0].Trim();
                        tData.m_endTime = inData[1].Trim();
                        tData.m_regTime = inData[2].Trim();
                        tData.m_timeInSeconds = double.Parse(inData[3].Trim());
                        tData.m_timeRemainingInSeconds = double.Parse(inData[4].Trim());
                        tData.m_isTimerUp = inData[5].Trim() == "1" ? true : false;

                        if (m_timerList == null)
                        {
                            m_timerList = new List<Timeobject>();
                        }
                        m_timerList.Add(tData);
                    }
                }
            }
        }
    }

    public double GetTimeRemainingInSeconds(string a_key)
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            obj = m_timerList[i];
            if (obj.m_key == a_key)
            {
                return obj.TimeRemainingInSeconds;
            }
        }
        // An unknown key gives 0, the same value as a timer that has run down.
        return 0;
    }

    /// <summary>
    /// Gets the end time. Ex:12:02:33 PM
    /// </summary>
    /// <returns>The end time.</returns>
    /// <param name="a_key">A_key.</param>
    public string GetEndTime(string a_key)
    {
        Timeobject obj;
        for (int i = 0; i < m_timerList.Count; i++)
        {
            obj = m_timerList[i];
            if (obj.m_key == a_key)
            {
                return obj.m_endTime;
            }
        }
        // Null means no timer with this key; otherwise the stored culture-formatted text is
        // returned unchanged.
        return null;
    }
    #endregion @END CLASS METHODS

    private void DeleteFile()
    {
        if (File.Exists(m_filePath))
        {
            File.Delete(m_filePath);
        }
    }
}
