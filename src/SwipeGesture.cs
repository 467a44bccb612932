/*
 * Turns a swipe into a launch force for the ball held by BallManager. Start reads the selected bat
 * to set the force multipliers. Update records where and when the press began, and clears
 * mIsFlickable on release. While the ball is flickable, FixedUpdate moves the touch object to the
 * pointer and raycasts under it; a hit on the right collider calls HitGilli. HitGilli hands the
 * ball to physics, starts the cameras and applies a force equal to swipe distance divided by swipe
 * time. mIsFlickable is only cleared here, so HitGilli runs only after other code sets it true.
 */
using UnityEngine;

public class SwipeGesture : MonoBehaviour
{

    public BallManager _BallManager;
    BatData mBatData;
    public Bats _Bats;
    float startTime;
    Vector3 startPos;
    public GameObject _touchObj;
    /// <summary>
    /// Multipliers for the clamped swipe velocity: x horizontal, y vertical. Start replaces these
    /// defaults.
    /// </summary>
    Vector2 factor = new Vector2(100, 85);
    bool mIsClicked;
    public bool mIsFlickable;


    void Start()
    {
        SetThandaData();
    }

    /// <summary>
    /// Bat power and strength set the multipliers: with Power 1 and Strength 1, factor becomes
    /// (140, 100).
    /// </summary>
    void SetThandaData()
    {
        mBatData = _Bats._BatArray[_Bats.selectedBat];
        factor.x = 80 + mBatData._Power * 60;
        if (PlayerPrefs.GetInt("Environment") == 3)
        {
            factor.y = 70 + 30 * mBatData._Strength;
        }
        else
        {
            factor.y = 70 + 30 * mBatData._Strength;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Records the swipe start at the press, so HitGilli can measure distance and duration
            // from it.
            OnMouseDown();
            IsClicked = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if(mIsFlickable)
            {
                // Releasing the button ends the flick window for this swipe.
                mIsFlickable = false;

            }
            IsClicked = false;
        }

    }
    public bool IsClicked
    {
        get
        {
            return mIsClicked;
        }

        set
        {
            mIsClicked = value;
        }
    }
    void FixedUpdate()
    {

        if (_BallManager._BallState == BallState.eFLICKABLE)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With the default 0.02 s fixed step the lerp factor is 2, clamped to 1, so the touch
            // object lands on the pointer.
            _touchObj.transform.position = Vector3.Lerp(_touchObj.transform.position, new Vector3(mousePos.x, mousePos.y, 0), Time.deltaTime * 100);


            // A ray with zero direction returns whichever 2D collider lies under the pointer.
            RaycastHit2D targetObject = Physics2D.Raycast(new Vector2(mousePos.x, mousePos.y), Vector2.zero);

            if (targetObject.collider != null)
            {
                // Environment 3 tells a bottom hit (1) from a middle hit (2); other environments
                // need the BallManager collider itself.
                if (PlayerPrefs.GetInt("Environment") == 3)
                {
                    if (targetObject.collider.name == "BottomCollider" || targetObject.collider.name == "MiddleCollider")
                    {
                        if (mIsFlickable)
                        {
                            if (targetObject.collider.name == "BottomCollider")
                            {
                                HitGilli(1);
                            }
                            else if (targetObject.collider.name == "MiddleCollider")
                            {
                                HitGilli(2);
                            }
                        }
                    }
                }
                else
                {
                    if (targetObject.collider.name == "BallManager" && mIsFlickable)
                    {
                        HitGilli(1);
                    }
                }
            }
        }
    }



    void OnMouseDown()
    {
        startTime = Time.time;
        startPos.z = this.transform.position.z - Camera.main.transform.position.z;
        startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        
    }

    void HitGilli(int number)
    {
        _BallManager._ShootBG.GetComponent<BoxCollider2D>().enabled=false;
        this._BallManager.mTrail.SetActive(true);
        if (PlayerPrefs.GetInt("Environment") == 3)
        {
            this._BallManager.transform.GetChild(0).gameObject.SetActive(false);
            this._BallManager.transform.GetChild(1).gameObject.SetActive(false);
            this._BallManager.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            this._BallManager.GetComponent<CircleCollider2D>().radius = 0.5f;
        }
        // Halves game speed for the launch.
        Time.timeScale = 0.5f;
        GameplayManager.Instance._GameplayHUD._InscreaseSpeedObj.SetActive(true);
        SoundHandler.Instance.PlayWoodHit();

        this._BallManager.GetComponent<MoveOnPathScript>().enabled = false;
        this._BallManager.GetComponent<Rigidbody2D>().isKinematic = false;
        // Scene objects with these exact names and components must exist, or these lines throw.
        GameObject.Find("Main Camera").GetComponent<CameraHandler>().isStartCameraMovement = true;
        GameObject.Find("BridgeCam").GetComponent<CameraHandler>().isStartCameraMovement = true;
        GameObject.Find("BuildingCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = true;
        GameObject.Find("BgCam").GetComponent<CamPerspectiveMovement>().isStartCameraMovement = true;
        // Leaving eFLICKABLE stops FixedUpdate from calling HitGilli again for this ball.
        _BallManager._BallState = BallState.eFLYING;
        IsClicked = false;

        Vector3 endPos = Input.mousePosition;
        endPos.z = this.transform.position.z - Camera.main.transform.position.z;
        endPos = Camera.main.ScreenToWorldPoint(endPos);
        // Swipe displacement divided by held time gives a velocity. Example: 3 right and 2 up over
        // 0.2 s gives (15, 10).
        Vector3 force = endPos - startPos;
        force.z = force.magnitude;

        force /= (Time.time - startTime);
            // Keeps x between 10 and 22 and caps y near 20–22, with some random spread; a leftward
            // swipe gets a rightward x.
            if (force.x > 20)
            {
                force.x = Random.Range(19f, 22f);
            }
            if (force.x < 10)
            {
                force.x = Random.Range(10f, 15f);
            }
            if (force.y > 20)
            {
                force.y = Random.Range(20f, 22f);
            }
       
        if (PlayerPrefs.GetInt("Environment") == 3)
        {
            if (number == 1)
            {
                // A bottom hit in environment 3 keeps only 40% of horizontal power. Example: (15,
                // 10) with factor (140, 100) becomes (840, 1000).
                force.x *= factor.x * 0.4f;
                force.y *= factor.y;
            }
            else if (number == 2)
            {
                force.x *= factor.x ;
                force.y *= factor.y;
            }
        }
        else
        {
            force.x *= factor.x;
            force.y *= factor.y;
        }
        force.z = 0;
        if (force.x < 0)
        {
            force.x = 0;
            force.y = 0;
        }
        
        // Clears earlier motion so only this force sets the launch.
        this._BallManager._rigidBody.velocity = Vector2.zero;
        this._BallManager._rigidBody.AddForce(force);
        
    }
}
/// <summary>
/// FixedUpdate hits the ball only in eFLICKABLE; HitGilli moves it to eFLYING.
/// </summary>
public enum BallState
{
    eNONE,
    eJUMPING,
    eFLICKABLE,
    eFLYING

}
