/*
 * Moves the player back and forth along one axis and counts crossings. LateUpdate runs only while
 * the static gameOn flag is set. It moves playerBody forward or back at 12 units per second
 * according to the static ups flag. A Space press made outside any protector trigger flips ups and
 * turns rotateObject 180 degrees. Touching a Turner-tagged object flips direction the same way. It
 * scores a point and a crossing when its ScoreHit number is 1 or 2 and differs from the last one
 * scored, so only trips between alternating ends count.
 */
using UnityEngine;

public class TouchMove : MonoBehaviour
{
    public static bool alive = true;
    /// <summary>
    /// Direction of travel: true moves forward, false moves back.
    /// </summary>
    public static bool ups;
    public static bool gameOn;
    public static Animator playerAnimsStatic;


    public GameObject playerBody;
    public GameObject rotateObject;
    /// <summary>
    /// Cleared while inside a protector trigger, which blocks Space turns but not Turner bounces,
    /// since the collision path never checks it.
    /// </summary>
    public bool canTurn = true;

    /// <summary>
    /// Both start true, so the first Turner of either number scores. After that only the opposite
    /// number can score.
    /// </summary>
    public bool turnerOne = true;
    public bool turnerTwo = true;

    public Animator anims;

    void Start()
    {
    }

    void LateUpdate()
    {
        if (gameOn == true)
        {
            // The fighter chosen on the select screen runs once one is chosen.
            if (playerAnimsStatic != null)
            {
                anims = playerAnimsStatic;
            }
            anims.SetBool("running", true);
            // The else-if makes one press flip only once; two separate ifs would see the
            // just-cleared ups and flip straight back.
            if (Input.GetKeyDown(KeyCode.Space) && ups == true && canTurn == true)
            {
                ups = false;
                rotateObject.transform.RotateAround(transform.position, transform.up, 180f);
                Debug.Log("ups false");
            }
            else if (Input.GetKeyDown(KeyCode.Space) && ups == false && canTurn == true)
            {
                ups = true;
                rotateObject.transform.RotateAround(transform.position, transform.up, 180f);
                Debug.Log("ups T");
            }

            if (ups == true)
            {
                playerBody.transform.Translate(Vector3.forward * 12 * Time.deltaTime);
            }
            if (ups == false)
            {
                playerBody.transform.Translate(Vector3.back * 12 * Time.deltaTime);
            }

            if (alive == true && gameOn == true)
            {

            }
        }
    }



    void OnCollisionEnter(Collision other)
    {
        ScoreHit scoreHit = other.gameObject.GetComponent<ScoreHit>();
        // A Turner without ScoreHit gets 0, which matches neither 1 nor 2, so it turns the player
        // without scoring.
        int turNum = scoreHit != null ? scoreHit.tNum : 0;

        if (other.gameObject.tag == "Turner" && ups == true)
        {
            ups = false;
            rotateObject.transform.RotateAround(transform.position, transform.up, 180f);

            // Example: hits at turners 1, 1, 2 score 1, 0, 1, because the repeat at 1 finds
            // turnerOne already false.
            if (turNum == 1 && turnerOne == true)
            {
                Debug.Log("t1");
                GameManager.score++;
                GameManager.highCrossings++;
                turnerOne = false;
                turnerTwo = true;
            }
            else if (turNum == 2 && turnerTwo == true)
            {
                Debug.Log("t2");
                GameManager.score++;
                GameManager.highCrossings++;
                turnerOne = true;
                turnerTwo = false;
            }
            else
            {

            }
        }


        else if (other.gameObject.tag == "Turner" && ups == false)
        {
            ups = true;
            rotateObject.transform.RotateAround(transform.position, transform.up, 180f);

            if (turNum == 1 && turnerOne == true)
            {
                Debug.Log("t1");
                GameManager.score++;
                GameManager.highCrossings++;
                turnerOne = false;
                turnerTwo = true;
            }
            else if (turNum == 2 && turnerTwo == true)
            {
                Debug.Log("t2");
                GameManager.score++;
                GameManager.highCrossings++;
                turnerOne = true;
                turnerTwo = false;
            }
            else
            {

            }
        }
    }
    

    /// <summary>
    /// Re-sets canTurn false on every physics step inside the protector, and OnTriggerExit allows
    /// turning again.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "protector")
        {
            canTurn = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "protector")
        {
            canTurn = true;
        }
    }
}
