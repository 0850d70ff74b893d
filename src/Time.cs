/*
 * Keeps the game calendar as a set of static counters, from moments up to years, each starting at
 * 1 and rolling over into the next unit. AdvanceTime converts a count of any unit into moments
 * with ConvertMoments, then steps one moment at a time. Each rollover therefore cascades upward,
 * and each new day checks for an autosave. GetTime and SetTime read and write all six counters at
 * once.
 */
using UnityEngine;
using System;

[Serializable]
public static class  Time {

    //the time   system will use moments as the basic unit of time

    //moments: about a minute in time, the basic unit
    //chimes: every time you pass a crossroa with a bellhouse you hear a chime, about ten minutes in time
    //bells: time between the rhyming of these bells is roughly an hour

    //days: a day/night cycle
    //months: the moon's 30 day cycle
    //years: each year has 12 cycles

    static bool timePassing = true;

    /// <summary>
    /// Ranges follow from these ratios: moments 1 to 10, chimes 1 to 4, bells 1 to 24, days 1 to 30
    /// and months 1 to 12. A bell is therefore 40 moments and a day 960.
    /// </summary>
    static ushort momentToChimeRatio = 10;
    static ushort chimeToBellRatio = 4;
    static ushort bellToDayRatio     = 24;
    static ushort dayToMonthRatio    = 30;
    static ushort monthToYearRatio  = 12;

    static string[] dayNames;
    /// <summary>
    /// Index 0 is a placeholder, so currentMonth 1 to 12 indexes its name directly.
    /// </summary>
    static string[] monthNames = { "blank", "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

    static ushort currentMoment = 1;
    static ushort currentChime = 1;
    static ushort currentBell = 1;
    static ushort currentDay = 1;
    static ushort currentMonth = 1;
    static ushort currentYear = 1;

    static void Autosave() {
        Root.fileStream.Save();
    }

    /// <summary>
    /// Runs at every day change. An autoSaveRate of -1 disables it; otherwise a save happens when
    /// the day of the month divides evenly by the rate, so rate 5 saves on days 5, 10, 15, 20, 25
    /// and 30.
    /// </summary>
    static void CalcAutosave() {
        if (BasicRules.autoSaveRate != -1) {
            TimeStamp currentTime = GetTime();
            if (currentTime.day % BasicRules.autoSaveRate == 0) {
                Autosave();
            }
        }
    }

    public static TimeStamp GetTime() {
        TimeStamp timeStamp;
        timeStamp.moment = currentMoment;
        timeStamp.chime = currentChime;
        timeStamp.bell = currentBell;
        timeStamp.day = currentDay;
        timeStamp.month = currentMonth;
        timeStamp.year = currentYear;
        return timeStamp;
    }

    public static ushort GetMoment() {
        return currentMoment;
    }

    public static ushort GetChime() {
        return currentChime;
    }
    public static ushort GetBell() {
        return currentBell;
    }

    public static ushort GetDay() {
        return currentDay;
    }

    public static ushort GetMonth() {
        return currentMonth;
    }

    public static string GetNamedMonth() {
        return monthNames[currentMonth];
    }
    public static ushort GetYear() {
        return currentYear;
    }

    /// <summary>
    /// timePassing is only reported and switched by these methods; AdvanceTime does not read it.
    /// </summary>
    public static bool IsTimePassing() {
        return timePassing;
    }

    /// <summary>
    /// A counter that passes its ratio returns to 1 and carries one into the next unit; moment 10
    /// going to 11, for example, becomes moment 1 and advances the chime.
    /// </summary>
    static void AdvanceMoment() {
        currentMoment += 1;
        if (currentMoment > momentToChimeRatio) {
            currentMoment = 1;
            AdvanceChime();
        }
    }

    static void AdvanceManyMoments(ushort moments) {
        Debug.Log("Advancing moments...");
        for (ushort i = 0; i < moments; i++) {
            AdvanceMoment();
        }
    }

    static void AdvanceChime() {
        currentChime += 1;
        if (currentChime > chimeToBellRatio) {
            currentChime = 1;
            AdvanceBell();
        }
    }

    static void AdvanceBell() {
        currentBell += 1;
        if (currentBell > bellToDayRatio) {
    currentBell = 1;
            AdvanceDay();
        }
    }

    static void AdvanceDay() {
        currentDay += 1;
        if (currentDay > dayToMonthRatio) {
            currentDay = 1;
            AdvanceMonth();
        }
        // Called after the month rollover, so the first day of a new month is checked as day 1.
        CalcAutosave();
    }

    static void AdvanceMonth() {
        currentMonth += 1;
        if (currentMonth > monthToYearRatio) {
            currentMonth = 1;
            AdvanceYear();
        }
    }

    static void AdvanceYear() {
        currentYear += 1;
    }

    public static void AdvanceTime(TimeProfile timeIn) {
        Debug.Log("Advancing time...");
        // Advancing one moment per step means every intermediate rollover and autosave check
        // happens on the way.
        AdvanceManyMoments(ConvertMoments(timeIn).count);
    }

    public static void AdvanceTime(ushort units, string type) {
        AdvanceTime(new TimeProfile (units, type));
    }

    public static void TogglePassing() {
        if (timePassing == true) {
            timePassing = false;
        } else {
            timePassing = true;
        }
    }

    public static void SuspendTime() {
        timePassing = false;
    }

    public static void ContinueTime() {
        timePassing = true;
    }

    /// <summary>
    /// The ifs fall through in order, so each unit is multiplied down to moments: 8 bells become 32
    /// chimes, then 320 moments. Unrecognized units skip every step, and their count is used as
    /// moments. The struct is passed by value, so the caller's profile is unchanged. The ushort
    /// count must stay within 65535 moments, which is 68 whole days.
    /// </summary>
    static TimeProfile ConvertMoments(TimeProfile sequenceIn) {
        Debug.Log("Converting to moments...");
        if (sequenceIn.units != "moments") {

            if (sequenceIn.units == "years") {
                sequenceIn.count *= monthToYearRatio;
                sequenceIn.units = "months";
            }

            if (sequenceIn.units == "months") {
                sequenceIn.count *= dayToMonthRatio;
                sequenceIn.units = "days";
            }

            if (sequenceIn.units == "days") {
                sequenceIn.count *= bellToDayRatio;
                sequenceIn.units = "bells";
            }

            if (sequenceIn.units == "bells") {
                sequenceIn.count *= chimeToBellRatio;
                sequenceIn.units = "chimes";
            }

            if (sequenceIn.units == "chimes") {
                sequenceIn.count *= momentToChimeRatio;
                sequenceIn.units = "moments";
            }
        }

        return new TimeProfile (sequenceIn.count, sequenceIn.units);
    }

    /// <summary>
    /// Values are copied as given. One outside its range rolls over on the next advance of that
    /// unit; moment 15, for example, becomes 1 at the next step.
    /// </summary>
    public static void SetTime(TimeStamp timeIn) {
        currentMoment = timeIn.moment;
        currentChime = timeIn.chime;
        currentBell = timeIn.bell;
        currentDay = timeIn.day;
        currentMonth = timeIn.month;
        currentYear = timeIn.year;
    }
}

[Serializable]
public struct TimeProfile {
    public string units;
    public ushort count;

    /// <summary>
    /// The count comes first, then the unit name.
    /// </summary>
    public TimeProfile(ushort countIn, string unitsIn) {
        units = unitsIn;
        count = countIn;
    }
}
