/*
 * Shows a colored marker for one of four players that hovers above them and blinks for a while.
 * Start finds the player by tag from playerNumber and destroys the marker if none exists. It then
 * tints the text and image from the player's color number in GameManager.players, registers the
 * marker with the player's PlayerHealth and starts a flash. While flashing, Update pulses the
 * alpha and follows the player's x and z at the fixed height PositionY, then hides the marker when
 * the timer runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMark : MonoBehaviour
{
    public int playerNumber;
    public GameObject player;
    public int PlayerColor;

    public Text ui_text;
    public Image ui_Image;

    private bool isFlashing;
    public float flashingTime;
    private float flashingTimer;

    public float PositionY;
    // Use this for initialization
    void Start()
    {
        //find correct player and destroy it self if no player
        if(playerNumber == 1)
        {
            player = GameObject.FindWithTag("Player1");
            if (player == null)
            {
                // Destroy only takes effect after the current frame, so the null check below is
                // what stops Start from going on.
                Destroy(gameObject);
            }
        }
        if (playerNumber == 2)
        {
            player = GameObject.FindWithTag("Player2");
            if (player == null)
            {
                Destroy(gameObject);
            }
        }
        if (playerNumber == 3)
        {
            player = GameObject.FindWithTag("Player3");
            if (player == null)
            {
                Destroy(gameObject);
            }
        }
        if (playerNumber == 4)
        {
            player = GameObject.FindWithTag("Player4");
            if (player == null)
            {
                Destroy(gameObject);
            }
        }
        // This also catches a playerNumber outside 1 to 4, since no tag is looked up then.
        if (player == null)
        {
            return;
        }
        //set color depend on player color
        PlayerColor = GameManager.players[playerNumber-1].m_PlayerColorNumber;
        // Color numbers other than 1 to 4 leave the colors set in the editor unchanged.
        if (PlayerColor == 1)
        {
            ui_text.color = new Color(0.639f, 0.137f, 0.137f, 1);
            ui_Image.color = new Color(0.639f, 0.137f, 0.137f, 1);
        }else if (PlayerColor == 2)
        {
            ui_text.color = new Color(0.258f, 0.615f, 0.156f, 1);
            ui_Image.color = new Color(0.258f, 0.615f, 0.156f, 1);
        }
        else if (PlayerColor == 3)
        {
            ui_text.color = new Color(0.18f, 0.368f, 0.592f, 1);
            ui_Image.color = new Color(0.18f, 0.368f, 0.592f, 1);
        }
        else if (PlayerColor == 4)
        {
            ui_text.color = new Color(0.505f, 0.196f, 0.58f, 1);
            ui_Image.color = new Color(0.505f, 0.196f, 0.58f, 1);
        }

        player.gameObject.GetComponent<PlayerHealth>().setMarker(gameObject);
        StartFlash();

    }

    // Update is called once per frame
    void Update()
    {
        //fade in while flashing and fade out when finish flashing
        if (isFlashing)
        {
            flashingTimer -= Time.deltaTime;
            // PingPong of twice the game time sweeps alpha from 0 to 1 and back once per second;
            // at Time.time 0.75 it gives 0.5.
            ui_text.color = new Color(ui_text.color.r, ui_text.color.g, ui_text.color.b, Mathf.PingPong(2.0f * Time.time, 1));
            ui_Image.color = new Color(ui_Image.color.r, ui_Image.color.g, ui_Image.color.b, Mathf.PingPong(2.0f * Time.time, 1));

            transform.position = new Vector3(player.transform.position.x, PositionY, player.transform.position.z);

            if (flashingTimer <= 0)
            {
                isFlashing = false;
                // Alpha 0 hides the marker, which then stays where it last followed the player.
                ui_text.color = new Color(ui_text.color.r, ui_text.color.g, ui_text.color.b, 0);
                ui_Image.color = new Color(ui_Image.color.r, ui_Image.color.g, ui_Image.color.b, 0);
            }
        }
    }
    //call this to start
    public void StartFlash()
    {
        // Calling this again while flashing restarts the full timer.
        flashingTimer = flashingTime;
        isFlashing = true;
        ui_text.color = new Color(ui_text.color.r, ui_text.color.g, ui_text.color.b, 1);
        ui_Image.color = new Color(ui_Image.color.r, ui_Image.color.g, ui_Image.color.b, 1);
    }
}
