/*
 * Measures a cooldown against Time.time from the last Reset. m_lastReset starts at 0, so IsReady
 * turns true once Time.time reaches Cooldown.
 */
using UnityEngine;

public class CooldownTimer
{
    // States

    private float m_lastReset;

    public float Cooldown { get; set; }

    // Functions

    public CooldownTimer(float cooldown) => Cooldown = cooldown;

    public void Reset() => m_lastReset = Time.time;

    public bool IsReady() => Time.time - m_lastReset >= Cooldown;
}
