/*
 * Runs the character-select lobby: each device that performs the join action gets a player model
 * at the next free spawn, can cycle its character with the switch action, and locks in with ready.
 * Players left in GameManager.Instance.players are rebuilt first in Awake, and that list is then
 * emptied. Once at least two players are all ready, the roster is written back into the same list
 * and the game scene loads two seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    // Inspector

    [SerializeField] private GameObject m_playerPrefab;
    [SerializeField] private GameObject[] m_spawns;

    // States

    private Dictionary<InputDevice, PlayerInfo> m_players;
    private Controls m_controls;

    // Functions

    private void Awake()
    {
        m_players = new Dictionary<InputDevice, PlayerInfo>();

        // Runs before the controls exist, so restored players are already in the dictionary and
        // their devices count as joined.
        DownloadFromGameManager();

        m_controls = new Controls();
        m_controls.menu.join.performed += OnJoinAction;
        m_controls.menu.switchCharacter.performed += OnSwitchCharacterAction;
        m_controls.menu.ready.performed += OnReadyAction;
    }

    private void OnJoinAction(InputAction.CallbackContext ctx)
    {
        InputDevice device = ctx.control.device;
        if (m_players.ContainsKey(device)) { return; }

        // Seat equals the number of players so far, e.g. the third device gets 2; m_spawns and
        // GameManager.Instance.Slots both need an entry at that index.
        int playerIndex = m_players.Count;
        GameObject spawn = m_spawns[playerIndex];
        GameObject gameobject = Instantiate(m_playerPrefab, spawn.transform);

        PlayerInfo player = new PlayerInfo();
        player.input = device;
        player.playerIndex = playerIndex;
        player.characterIndex = playerIndex;
        player.ready = false;
        player.gameobject = gameobject;

        UpdatePlayerAppearance(player);

        m_players.Add(device, player);
    }

    private void OnSwitchCharacterAction(InputAction.CallbackContext ctx)
    {
        PlayerInfo player;
        if (!m_players.TryGetValue(ctx.control.device, out player)) { return; }
        if (player.ready) { return; }

        float delta = m_controls.menu.switchCharacter.ReadValue<float>();
        Debug.Log($"{player.playerIndex} switch {delta}");

        // Zero or negative readings step back and any positive reading steps forward, one step per
        // performed event whatever the magnitude.
        int dir = (delta > 0) ? +1 : -1;
        player.characterIndex += dir;

        UpdatePlayerAppearance(player);
    }

    private void OnReadyAction(InputAction.CallbackContext ctx)
    {
        PlayerInfo player;
        if (!m_players.TryGetValue(ctx.control.device, out player)) { return; }
        if (player.ready) { return; }
        player.ready = true;

        player.gameobject.GetComponent<Animator>().SetTrigger("Wave");
        player.gameobject.transform.Find("ready").gameObject.SetActive(true);

        if (AllReady())
        {
            // The delay gives the wave animation time to play; once every player is ready, further
            // ready presses return early, so no second call is scheduled.
            Invoke("StartMainGame", 2.0f);
        }
    }

    private void UpdatePlayerAppearance(PlayerInfo player)
    {
        int total = GameManager.Instance.Characters.Length;
        // Wraps a one-step move around the character list and writes it back into player: with 4
        // characters, -1 becomes (-1+4)%4 = 3 and 4 becomes 8%4 = 0.
        player.characterIndex = (player.characterIndex + total) % total;
        CharacterAppearanceData character = GameManager.Instance.Characters[player.characterIndex];

        Texture2D outfit = GameManager.Instance.Slots[player.playerIndex].outfit;

        var settings = new PlayerAppearanceSettings();
        settings.faceTexture = character.faceTexture;
        settings.outfitTexture = outfit;
        settings.offset = character.offset;
        settings.scale = character.scale;

        player.gameobject.GetComponent<PlayerAppearance>().SetAppearance(settings);
    }

    private void StartMainGame()
    {
        UploadToGameManager();
        SceneManager.LoadScene("GameScene");
    }

    private void UploadToGameManager()
    {
        foreach (PlayerInfo player in m_players.Values)
        {
            var data = new PlayerData();
            data.input = player.input;
            data.playerIndex = player.playerIndex;
            data.characterIndex = player.characterIndex;

            // Appends rather than replaces; the list was emptied in DownloadFromGameManager, so it
            // holds only this lobby's roster.
            GameManager.Instance.players.Add(data);
        }
    }

    private void DownloadFromGameManager()
    {
        foreach (PlayerData data in GameManager.Instance.players)
        {
            int playerIndex = m_players.Count;
            GameObject spawn = m_spawns[playerIndex];
            GameObject gameobject = Instantiate(m_playerPrefab, spawn.transform);

            var player = new PlayerInfo();
            player.input = data.input;
            // Seat is reassigned by restore order while device and character choice carry over;
            // ready is reset so everyone confirms again.
            player.playerIndex = playerIndex;
            player.characterIndex = data.characterIndex;
            player.ready = false;
            player.gameobject = gameobject;

            UpdatePlayerAppearance(player);

            m_players.Add(data.input, player);
        }

        GameManager.Instance.players.Clear();
    }

    private bool AllReady()
    {
        if (m_players.Count < 2) { return false; }

        foreach (PlayerInfo player in m_players.Values)
        {
            if (!player.ready) { return false; }
        }

        return true;
    }

    private void OnEnable() => m_controls.Enable();

    private void OnDisable() => m_controls.Disable();
}
