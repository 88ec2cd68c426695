using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Drives one tap-and-drop cycle. A tap sends the ball down, a white block sends it back up, and
/// reaching the start height re-arms input. A black block ends the run.
/// </summary>
public class BallController : MonoBehaviour
{
    [SerializeField] private GameObject sceneReload; // Objekt scene reloada za game over sekvencu
    [SerializeField] private GameObject levels; // Objekt za spawnanje levela
    [SerializeField] private GameObject particles; // Particle zvijezdice koje se emitaju iza loptice kad se ona odbija od plavih cubeova.

    [SerializeField] private GameObject sBoard; // Objekt ScoreBoarda

    [SerializeField] private GameObject gameSoundAudioSource; // Object audio sourcea gdje se nalazi zvuk koji se pusta svaki put u diraju cubesi
    [SerializeField] private GameObject praticlesBallExplosion; // Particles za GameOver eksploziju kada prijedes na black object.
    [SerializeField] private AudioClip gameSound; // Zvuk kada se diraju cubesi
    private ScoreBoard scoreBoard; // Skripta ScoreBoarda

    [Header("BonusNumbers")]
    [SerializeField] private GameObject plusOne; // Za spawnanje +1 particle effecta kada loptica diramo cubes1
    [SerializeField] private GameObject plusTwo; // Za spawnanje +2 particle effecta kada loptica diramo cubes2
    [SerializeField] private GameObject plusThree; // Za spawnanje +3 particle effecta kada loptica diramo LastCubes
    
    private bool goDown; // bool koji određuje ide li loptica dolje
    private bool goUp; // bool koji je za to da loptica ide na početnu poziciju jednolikom brzinom
    private bool canPause; // bool za pokretanje GameOver efekta nakon što se loptica dotakne black objecta
    private Vector3 initialBallPosition; // vektor koji sprema poziciju loptice
    private int speedDown = 17; // brzina kojom loptica ide dolje
    private float speedUp = 4.15f; // brzina kojom se loptica vraća na početnu poziciju
    private float soundPitch = 2.35f; // početna visina zvuka kod dodira cubesa
    private bool enableWhite = true;
    private bool enableBlack = true;
    private bool enableControls = true;
    private int bonusCounter = 1; // bonusCounter za spawnanje određene particle +1,+2,+3
    private int scoreHit = 1; // koliko se bodova dodaje nakon svakog dodira cubesa sa lopticom.

    /// <summary>
    /// The start position is captured once here. BallStartPosition compares against it every frame.
    /// </summary>
    void Start()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "game");
        initialBallPosition = transform.position;
        scoreBoard = sBoard.GetComponent<ScoreBoard>();
    }

    /// <summary>
    /// Order matters. Input may set goDown before the move, and the start-height check runs after
    /// the move, so the climb stops on the frame the ball arrives.
    /// </summary>
    void Update()
    {
        ProcessInput();
        BallTranslation();
        BallStartPosition();

        PauseGame(canPause);
    }

    /// <summary>
    /// This runs every frame, including while the ball rests at the start height, so controls and
    /// collider are re-enabled repeatedly there. The pitch and combo counter restart whenever the
    /// ball is back up.
    /// </summary>
    private void BallStartPosition()
    {
        if(transform.position.y >= initialBallPosition.y)
        {
            goUp = false;
            speedUp = 4f;
            EnableControlsAndCollision();

            soundPitch = 2.35f;
            bonusCounter = 1;
        }
    }

    private void EnableControlsAndCollision()
    {
        enableControls = true;
        gameObject.transform.GetComponent<CircleCollider2D>().enabled = true;
    }

    /// <summary>
    /// goDown takes priority over goUp, so a white hit must clear goDown for the ball to reverse.
    /// Moves scale with deltaTime, so they slow down during the game-over time slowdown.
    /// </summary>
    private void BallTranslation()
    {
        if (goDown)
        {
            transform.position += Vector3.down * speedDown * Time.deltaTime;
        }
        else if (goUp)
        {
            transform.position += Vector3.up * speedUp * Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        HandleCollisionWithCubes(collision);
    }

    private void HandleCollisionWithCubes(Collider2D other)
    {
        if (other.tag == "white" && enableWhite)
        {
            goDown = false;
            goUp = true;

            // The block's parent is destroyed, so one hit removes the whole group the block
            // belongs to.
            Destroy(other.transform.parent.gameObject);
            transform.GetChild(0).gameObject.SetActive(false);
            transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);

            Instantiate(particles, other.gameObject.transform.position, Quaternion.identity); // Spawnanje zvijezdica prilikom dodira.
            SpawnBonusAndIncreaseScoreHit();
            scoreBoard.ScoreHit(scoreHit);

            // Black hits are ignored for 0.025 s after a white hit, so a black block touched in
            // the same moment does not end the run.
            enableBlack = false;
            Invoke("EnableBlack",  0.025f);

            // Two levels above the block is the row container. Its name marks the final row of a
            // level.
            if(other.transform.parent.gameObject.transform.parent.gameObject.name == "CubesLast") // Ako je dodir u levelu gdje su zadnji cubesi
            {
                AudioSource audioSource = gameSoundAudioSource.GetComponent<AudioSource>();
                audioSource.PlayOneShot(gameSound);
                audioSource.pitch = 2f;

                // Destroys the whole level object before the next one is spawned 0.2 s later.
                Destroy(other.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject);
                
                // The climb speed is set to the drop speed (17), so the ball returns fast while
                // the next level appears.
                FastBallSpeedUp();
                Invoke("SpawnNewLevel", 0.2f);

                soundPitch = 2.35f;
                bonusCounter = 1;

                // Input and collider stay off until BallStartPosition sees the ball back at its
                // start height.
                enableControls = false;
                gameObject.transform.GetComponent<CircleCollider2D>().enabled = false;
            }
            else
            {
                // Input is blocked for 0.01 s, so the same tap cannot immediately send the ball
                // down again.
                enableControls = false;
                Invoke("EnableControlsAndCollision", 0.01f);
                
                AudioSource audioSource = gameSoundAudioSource.GetComponent<AudioSource>();
                audioSource.Play();
                // Pitch rises by 0.1 for each consecutive hit in a drop: 2.35, 2.45, 2.55 and so
                // on.
                audioSource.pitch = soundPitch;
                soundPitch += 0.1f;

                bonusCounter++;

                // Enables colliders on the next row of the current level after a short delay.
                GameObject.FindWithTag("level").GetComponent<LevelCollisionHandler>().InvokeEnableChildCollision();
            }
        }

        if (other.tag == "black" && enableBlack)
        {
            // From now on PauseGame lowers the time scale every frame until the scene reloads.
            canPause = true;
            VibrateIfEnabled();
            SaveScoreAndHighScore();

            Instantiate(praticlesBallExplosion ,gameObject.transform.position, Quaternion.identity); // Spawn čestica eksplozije na poziciji loptice

            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            enableControls = false;
            Destroy(gameObject.transform.GetChild(0).gameObject);

            // Stops white handling, so nothing can score after the explosion.
            enableWhite = false;
        }
    }

    /// <summary>
    /// Combo mapping is +1 for the first hit of a drop, +2 for the second and third, and +3 from
    /// the fourth on. Four hits give 1+2+2+3 = 8.
    /// </summary>
    private void SpawnBonusAndIncreaseScoreHit()
    {
        switch (bonusCounter)
        {
            case 1:
                SpawnBonusNumber(plusOne);
                scoreHit = 1;
                break;
            case 2:
            case 3:
                SpawnBonusNumber(plusTwo);
                scoreHit = 2;
                break;
            default:
                SpawnBonusNumber(plusThree);
                scoreHit = 3;
                break;
        }
    }

    private void SpawnBonusNumber(GameObject plusBonus)
    {
        // The integer Random.Range excludes its maximum, so this is a 50/50 choice of right or
        // left offset.
        if(Random.Range(1, 3) == 1)
        {
            Instantiate(plusBonus, new Vector3(gameObject.transform.position.x + 0.7f, gameObject.transform.position.y), Quaternion.identity);
        }
        else
        {
            Instantiate(plusBonus, new Vector3(gameObject.transform.position.x - 0.8f, gameObject.transform.position.y), Quaternion.identity);
        }
    }

    private static void VibrateIfEnabled()
    {
        // Vibration counts as on when the preference has never been set.
        if(PlayerPrefs.GetInt("vibration", 1) == 1)
        {
            Handheld.Vibrate();
        }
    }

    private void EnableBlack()
    {
        enableBlack = true;
    }

    /// <summary>
    /// Starting from a scale of 1, dropping 0.01 per frame takes about 99 frames before Reload
    /// runs.
    /// </summary>
    private void PauseGame(bool enable) // Metoda za gameover effekt where the ball blows up
    {
        if(enable && Time.timeScale > 0.011)
        {
            Time.timeScale -= 0.01f;
        }
        else if(enable)
        {
            sceneReload.GetComponent<ReloadScene>().Reload();
        }
    }


    private void SaveScoreAndHighScore()
    {
        int score = scoreBoard.GetScore();
        // The last score is always stored. The high score is stored only when strictly greater.
        int highScore = PlayerPrefs.GetInt("HighScore", 0);

        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "game", score);
        PlayerPrefs.SetInt("Score", score); // spremanje zadnjeg scorea u određeni playerPrefs

        if(score > highScore)
        {
            PlayerPrefs.SetInt("HighScore", score); // spremanje highScorea u određen playerPrefs
        }
    }

    private void ProcessInput()
    {
        if (Input.GetMouseButtonDown(0) && enableControls)
        {
            goDown = true;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.localScale = new Vector3(0.17f, 0.27f, 0.22f);
        }
    }

    public void FastBallSpeedUp()
    {
        speedUp = speedDown;
    }

    /// <summary>
    /// Runs through Invoke 0.2 s after the final row is hit.
    /// </summary>
    private void SpawnNewLevel()
    {
        levels.GetComponent<Levels>().SpawnNewLevel();
        FastBallSpeedUp();
    }

}
