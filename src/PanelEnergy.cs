/*
 * Energy counter that gains one unit per CYCLE seconds, up to total_energy. The count, its target
 * and the infinite flag are static, so PanelEnergyShow and the static Change methods share them.
 * Energy, the countdown and the pause time of day are stored in PlayerPrefs; on resume the time
 * away is credited, then Refresh ticks once a second. Infinite mode lasts while the stored
 * activate day equals today's day of year; it stops the countdown and turns Change and
 * ChangeAnimated into no-ops.
 */
using UnityEngine;
using System;

public class PanelEnergy : MonoBehaviour
{
    /// <summary>
    /// Seconds per energy unit; Awake sets 180 on Google devices with billing support and 30
    /// otherwise.
    /// </summary>
    static int CYCLE = 240;
    public tk2dTextMesh text;
    public tk2dTextMesh textTimer;

    public static int energy;
    public static int energyTo;
    public static int total_energy;
    public static bool infinite_mode = false;

    public static int activate_day = 0;

    public GameObject animePrefab;

    /// <summary>
    /// Seconds left until the next unit.
    /// </summary>
    int time;

    static PanelEnergy instance;

    Color colorEnabled;
    Color colorBonus;

    public GameObject timerPanel;

    bool disableToast = false;

    void Awake()
    {
        if (AFServerLib.DEVICE_TYPE == AFServerLib.GOOGLE && Billing.isSupported)
        {
            CYCLE = 180;
        }
        else
        {
            CYCLE = 30;
        }

        instance = this;

        float R = 230.0f / 255.0f;
        float G = 255.0f / 255.0f;
        float B = 0.0f / 255.0f;

        colorEnabled = new Color(R, G, B, 1);
        colorBonus = new Color(R, G, B, 1);

        int prefLevel = PlayerPrefs.GetInt("player_level", 1);

        activate_day = PlayerPrefs.GetInt("current_activate_day", 0);
        // With no stored value it starts at the level-1 capacity; negative stored values are
        // raised to 0.
        energy = Mathf.Max(PlayerPrefs.GetInt("current_energy", GeneratorExp.GetEnergyCount(1)), 0);
        // Capacity depends on the stored player level.
        total_energy = GeneratorExp.GetEnergyCount(prefLevel);

        infinite_mode = activate_day == DateTime.Now.DayOfYear;

        if (infinite_mode)
        {
            energy = total_energy;
            PlayerPrefs.SetInt("current_energy", energy);
        }

        energyTo = energy;
    }

    void CheckTime()
    {
        if(energy < total_energy)
        {
            // When not full, slides the timer panel down 110 units over one second.
            TweenPosition tween = timerPanel.AddComponent<TweenPosition>();
            tween.from = new Vector3(0, 0, 8);
            tween.to = new Vector3(0, -110, 8);
            tween.duration = 1f;
            tween.method = UITweener.Method.EaseIn;
            tween.Play(true);
        }
    }

    void Start()
    {
        Invoke("CheckTime", 0.1f);

        // Launch is treated as a resume, so time since the last save is credited.
        OnApplicationPause(false);
    }

    void OnApplicationPause(bool paused)
    {
        if(paused)
        {
            CancelInvoke("Refresh");
            PlayerPrefs.SetInt("energy_day", DateTime.Now.DayOfYear);
            PlayerPrefs.SetInt("energy_hour", DateTime.Now.Hour);
            PlayerPrefs.SetInt("energy_minute", DateTime.Now.Minute);
            PlayerPrefs.SetInt("energy_second", DateTime.Now.Second);

            // Only the time of day is stored here; the day number is compared separately on
            // resume.
            PlayerPrefs.SetInt("current_time", time);
        }
        else
        {
            time = PlayerPrefs.GetInt("current_time", CYCLE);
            
            if (infinite_mode)
            {
                time = CYCLE;

                text.color = colorBonus;
                text.text = Texts.Get(Texts.INFINITE);
                text.Commit();

                // Formats as minutes:seconds with the seconds padded to two digits, e.g. 180 gives
                // "3:00" and 65 gives "1:05".
                int minutes = CYCLE / 60;
                int seconds = CYCLE - (minutes * 60);
                string str = "" + minutes + ":" + (seconds > 9 ? "" + seconds : "0" + seconds);
                textTimer.text = str;
                textTimer.Commit();
            }
            else
            {
                // Defaults to now, so with no stored time the gap is zero.
                int hour = PlayerPrefs.GetInt("energy_hour", DateTime.Now.Hour);
                int minute = PlayerPrefs.GetInt("energy_minute", DateTime.Now.Minute);
                int second = PlayerPrefs.GetInt("energy_second", DateTime.Now.Second);

                int hour_now = DateTime.Now.Hour;
                int minute_now = DateTime.Now.Minute;
                int second_now = DateTime.Now.Second;

                int minutes = 0;
                int seconds = 0;

                int start_second = second + minute * 60 + hour * 3600;
                int end_second = second_now + minute_now * 60 + hour_now * 3600;

                // Time away plus the part of the cycle already used. Example: CYCLE 180, time 100,
                // paused 10:00:00, resumed 10:10:00 gives 36600 + 80 - 36000 = 680, which is 3
                // cycles.
                int delta_second = (end_second + (CYCLE - time)) - start_second;


                int total_bonus = PlayerPrefs.GetInt("TOTAL_BONUS", 0);
                // Adds the whole minutes away to TOTAL_BONUS.
                PlayerPrefs.SetInt("TOTAL_BONUS", total_bonus + (delta_second / 60));

                int old_day = PlayerPrefs.GetInt("energy_day", DateTime.Now.DayOfYear);
                PlayerPrefs.SetInt("energy_day", DateTime.Now.DayOfYear);

                int now_day = DateTime.Now.DayOfYear;

                // A new day of year refills to full, whatever the gap.
                if (old_day != now_day)
                {
                    energy = total_energy;
                    PlayerPrefs.SetInt("current_energy", energy);
                }
                else
                {
                    int cycles = Mathf.Max(0, delta_second / CYCLE);
                    // Two or more cycles add that many units, capped at full, and restart the
                    // countdown. With 0 or 1 cycles the countdown just drops by the gap, clamped
                    // to 0..CYCLE; a 200 second gap with time 100 drops it to 0, and the following
                    // ticks grant the unit.
                    if (cycles > 1)
                    {
                        time = CYCLE;
                        if (energy + cycles > total_energy)
                        {
                            // Change adds to the stored count, so this difference fills up to
                            // exactly total_energy.
                            Change(total_energy - energy); 
                        }
                        else
                        {
                            Change(cycles);
                        }
                    }
                    else
                    {
                        time = Mathf.Min(Mathf.Max(time - ((end_second) - start_second), 0), CYCLE);
                    }
                }

                if (energy >= total_energy)
                {
                    time = CYCLE;
                    minutes = time / 60;
                    seconds = time - (minutes * 60);
                    string str = "" + minutes + ":" + (seconds > 9 ? "" + seconds : "0" + seconds);
                    textTimer.text = str;
                    textTimer.Commit();
                }


                CheckOut();

                InvokeRepeating("Refresh", 0f, 1.0f);
            }
        }
    }

    void OnDestroy()
    {
        // Saves the clock on destroy as well, so leaving the scene counts as a pause.
        OnApplicationPause(true);
        instance = null;
    }

    public void Refresh()
    {
        // Recomputed each tick from activate_day and today's date.
        infinite_mode = activate_day == DateTime.Now.DayOfYear;
        
        if (energy < total_energy)
        {
            // Counts down only while below capacity; when full the timer text is left as it is.
            time--;

            // The unit is granted when time goes below 0, one tick after reaching 0, and then the
            // countdown restarts at CYCLE.
            if (time < 0)
            {
                if (energy < total_energy)
                {
                    if (animePrefab != null)
                    {
                        GameObject go = (GameObject)Instantiate(animePrefab);
                        go.transform.parent = gameObject.transform;
                        go.transform.localPosition = new Vector3(0, 0, -10);
                        SoundManager.PlayFairyFinish();
                    }

                    Change(1);
                }

                CheckOut();
                time = CYCLE;
            }

            int minutes = time / 60;
            int seconds = time - (minutes * 60);
            string str = "" + minutes + ":" + (seconds > 9 ? "" + seconds : "0" + seconds);
            textTimer.text = str;
            textTimer.Commit();
        }
    }

    public void CheckOut()
    {
        if (infinite_mode)
        {
            CancelInvoke("Refresh");

            text.color = colorBonus;
            text.text = Texts.Get(Texts.INFINITE);
            text.Commit();

            int minutes = CYCLE / 60;
            int seconds = CYCLE - (minutes * 60);
            string str = "" + minutes + ":" + (seconds > 9 ? "" + seconds : "0" + seconds);
            textTimer.text = str;
            textTimer.Commit();
        }
        else
        {
            // A count above capacity, which ChangeAnimated can produce, uses colorBonus.
            if (energy <= total_energy)
            {
                text.color = colorEnabled;
            }
            else
            {
                text.color = colorBonus;
            }

            text.text = "" + energy + "/" + total_energy;
            text.Commit();
        }
    }


    public void OnClickTimer()
    {
        SoundManager.PlayClick();

        // Ignores repeat taps until Toast.DURATION has passed.
        if (!disableToast)
        {
            if (AFServerLib.DEVICE_TYPE == AFServerLib.GOOGLE && Billing.isSupported)
            {
                Toast.Show(gameObject, Texts.Get(Texts.CHARGE_MESSAGE_4), new Vector3(345, -140, -1));
            }
            else
            {
                Toast.Show(gameObject, Texts.Get(Texts.CHARGE_MESSAGE_1), new Vector3(345, -140, -1));
            }

            

            disableToast = true;
            Invoke("EnabledToast", Toast.DURATION);
        }
        
    }

    public void EnabledToast()
    {        
        disableToast = false;
    }

    public static void Change(int value)
    {
        if (!infinite_mode)
        {
            // Starts from the stored count, not the field, adds value and clamps to
            // 0..total_energy; stored 4 with total 5 and Change(3) gives 5.
            energy = Mathf.Min(Mathf.Max(PlayerPrefs.GetInt("current_energy", GeneratorExp.GetEnergyCount(1)) + value, 0), total_energy);
            energyTo = energy;
            PlayerPrefs.SetInt("current_energy", Mathf.Max(energy, 0));

            if (instance != null)
                instance.CheckOut();
        }
    }

    public static void ChangeAnimated(int value)
    {
        if (!infinite_mode)
        {
            int current = Mathf.Max(PlayerPrefs.GetInt("current_energy", GeneratorExp.GetEnergyCount(1)), 0);
            // energyTo is not capped at total_energy, so the animated counter can end above
            // capacity.
            energyTo = current + value;
            PlayerPrefs.SetInt("current_energy", Mathf.Max(energyTo, 0));

            if (instance != null)
            {

                // UpdateCounter then moves energy one step every 0.1 s toward energyTo and cancels
                // itself on arrival.
                instance.InvokeRepeating("UpdateCounter", 0.1f, 0.1f);
                instance.AnimeUpdate();
            }
        }
    }

    public void AnimeUpdate()
    {

        if (animePrefab != null)
        {
            GameObject go = (GameObject)Instantiate(animePrefab);
            go.transform.parent = gameObject.transform;
            go.transform.localPosition = new Vector3(0, 0, -10);
            SoundManager.PlayFairyFinish();
        }
    }

    public void UpdateCounter()
    {
        if (energyTo != energy)
        {
            if (energyTo > energy)
            {
                energy++;
            }
            else
            {
                energy--;
            }

            CheckOut();
        }
        else
        {
            CancelInvoke("UpdateCounter");
        }
    }

    public static void Infinite()
    {
        // Infinite mode lasts for the rest of this day of year, since later checks compare
        // activate_day with today.
        activate_day = DateTime.Now.DayOfYear;
        infinite_mode = true;

        PlayerPrefs.SetInt("current_activate_day", activate_day);

        if (instance != null)
        {
            instance.AnimeUpdate();
            instance.CheckOut();
        }
    }
}
