/*
 * Holds the character and slot lists set in the Inspector and the list of joined players. On Awake
 * it publishes itself in Instance and is kept across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    // Inspector

    [SerializeField] private CharacterListData m_characterList;
    [SerializeField] private PlayerSlotsData m_playerSlots;

    // States

    public static GameManager Instance { get; private set; }
    public List<PlayerData> players = new();

    public CharacterAppearanceData[] Characters => m_characterList.players;
    public PlayerSlotData[] Slots => m_playerSlots.slots;

    // Functions

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
