using UnityEngine;
using UnityEngine.UI;

public class Balloon : MonoBehaviour {

    [SerializeField] private bool IsGod;

    [SerializeField] private float yPos;

    private Text ScoreText;

    // Rigidbody component of the ball object
    private Rigidbody2D m_Rigidbody;

    // Screen dimensions
    private Vector3 stageDimensions;


    // Use this for initialization
    void Start () {
        m_Rigidbody = GetComponent<Rigidbody2D>();

        // Top-right screen corner in world units. Its x is used as the edge on both sides.
        stageDimensions = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        // Requires GameplayUI to hold ScorePlaceholder/Score with a Text component.
        ScoreText = GameManager.gm.GameplayUI.Find("ScorePlaceholder").Find("Score").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Check if ball is outside the boundaries on the left and move it to the right
        if (transform.position.x <= -stageDimensions.x)
        {
            // Leaving either side puts the balloon back at x = 0, not on the opposite edge.
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }

        // Check if ball is outside the boundaries on the right and move it to the left
        if (transform.position.x >= stageDimensions.x)
        {
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
        }

        // The score is the depth below y = 0. For example, y = -7.3 floors to -8 and shows 8, and
        // any y above 0 shows 0.
        ScoreText.text = Mathf.Abs(Mathf.Min(0, Mathf.FloorToInt(transform.position.y))).ToString();

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null && m_Rigidbody != null)
        {
            if (other.tag == "Obstacle" && !IsGod)
            {
                // Freezing all motion ends the run. IsGod skips this branch.
                m_Rigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
                Color myColor;
                if (ColorUtility.TryParseHtmlString("#FD8D8D", out myColor))
                {
                    m_Rigidbody.GetComponent<Renderer>().material.color = myColor;
                }
                print("GAME OVER!");
            }
            else if (other.tag == "LevelEnd")
            {
                // Untagging makes each marker spawn only one level, even if the trigger is entered
                // again.
                other.tag = "Untagged";
                GameManager.gm.lm.SpawnLevel();

            }
            else if (other.tag == "Spinner" && other.GetType().Name.Equals("CircleCollider2D"))
            {
            }
            else if (other.tag == "InitialLevelEnd")
            {
                other.tag = "Untagged";
                GameManager.gm.lm.SpawnLevel();
                // Drag changes only once, after the initial section.
                m_Rigidbody.drag = 0.4f;
            }

        }
    }

    void OnCollisionEnter2D (Collision2D collision)
    {
    }

    void OnCollisionEnter(Collision collision)
    {
    }

    void OnTriggerEnter(Collider collision)
    {
    }
}
