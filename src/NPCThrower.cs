/*
 * Throws randomly chosen prefabs from a spawn point toward an aim point at random intervals,
 * waiting until the last thrown object is destroyed before arming the next throw.
 */
using UnityEngine;

public class NPCThrower : MonoBehaviour
{
    // inspector

    [SerializeField] private GameObject[] m_throwObjects;
    [SerializeField] private GameObject m_spawnAt;
    [SerializeField] private GameObject m_aimAt;

    // state

    private GameObject m_lastThrown;
    private CooldownTimer m_cooldown;

    /// <summary>
    /// Zero stops throwing; a negative start is only decremented further, so it never reaches zero.
    /// </summary>
    [SerializeField] private int m_count = -1;
    [SerializeField] private float m_dispersion = 2.0f;
    [SerializeField] private float m_minTime = 5.0f;
    [SerializeField] private float m_maxTime = 10.0f;

    private bool m_throwing = true;

    private float SpawnTime => Random.Range(m_minTime, m_maxTime);

    private void Start()
    {
        m_cooldown = new CooldownTimer(SpawnTime);
        m_cooldown.Reset();
    }

    private void Update()
    {
        if (m_count == 0) { return; }

        if (m_throwing && m_cooldown.IsReady())
        {
            m_cooldown.Reset();
            m_count--;

            int index = Random.Range(0, m_throwObjects.Length);
            GameObject prefab = m_throwObjects[index];
            GameObject obj = Instantiate(prefab, m_spawnAt.transform);

            var rb = obj.GetComponent<Rigidbody>();

            // The aim's local position, jittered sideways by up to m_dispersion, becomes the
            // impulse itself after rotating by the spawn's rotation, so a farther aim point throws
            // harder.
            Vector3 target = m_aimAt.transform.localPosition + Vector3.right * Random.Range(-m_dispersion, m_dispersion);
            rb.AddForce(m_spawnAt.transform.rotation * target, ForceMode.Impulse);

            m_lastThrown = obj;
            m_throwing = false;
        }

        if (!m_throwing && m_lastThrown == null)
        {
            m_cooldown.Cooldown = SpawnTime; // redefinir timer
            m_throwing = true;
        }
    }
}
