/*
 * Sets up a race scene from saved preferences and clears shared match state on exit. Start enables
 * AI opponents and their point objects when GameMode is 2. It then turns on the saved car under
 * players and hands its transform to the RCC camera. Update copies the coin total into coinsText
 * every frame. Restart and main menu both call ResetData before loading a scene, because
 * TimeController.TimePassed and PlayerPointsController.playerPoints are static and would otherwise
 * carry over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // texts
    [SerializeField] private Text coinsText;

    


    // player controller
    [SerializeField] private GameObject[] AIPlayers;
    [SerializeField] private GameObject[] playerPoints;

    // player object
    [SerializeField] private GameObject players;
    [SerializeField] private RCC_Camera rcc_cam;

    void Start()
    {
        
        Debug.Log(PlayLevel.level);

        GameModeController();
        SelectedPlayerController();
    }


    void Update()
    {
        
        coinsText.text = Preferences.Instance.Coins.ToString();
    }

    
    void GameModeController()
    {

        if (Preferences.Instance.GameMode == 2)
        {
            // PlayLevel.level sets how many opponents join: with 3, AIPlayers[0..2] and
            // playerPoints[0..2] are enabled, so both arrays need at least that many entries or
            // indexing throws.
            for (int i = 0; i < PlayLevel.level; i++)
            {
                AIPlayers[i].SetActive(true);
                playerPoints[i].SetActive(true);
            }
        }
    }

    void SelectedPlayerController()
    {
        // Itemselected is a child index of players, so the car order under that object must match
        // the stored selection; an index past the child count throws.
        players.transform.GetChild(Preferences.Instance.Itemselected).gameObject.SetActive(true);
        rcc_cam.playerCar = players.transform.GetChild(Preferences.Instance.Itemselected);
    }

    public void GamePlayRestart()
    {
        ResetData();
        
        // Reloads the current scene by its build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        Debug.Log("Working");
    }

    public void MainMenu()
    {
        ResetData();

        SceneManager.LoadScene("MainMenu");
    }

    void ResetData()
    {
        TimeController.TimePassed = 0f;

        PlayerPointsController.playerPoints[0] = 0;
        PlayerPointsController.playerPoints[1] = 0;

        PlayerPointsController.playerPoints[2] = 0;
        PlayerPointsController.playerPoints[3] = 0;
    }
}
