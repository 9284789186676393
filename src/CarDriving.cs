/*
 * Drives an AI car toward mt_endPoint at mf_carSpeed and removes it 2 seconds after it arrives or
 * after it hits an object tagged Player or opponent.
 */
using UnityEngine;

public class CarDriving : MonoBehaviour
{

    public Transform mt_endPoint;

    private Vector3 mv_startPoint;
    bool mb_moveBack;
    /// <summary>
    /// In world units per second, because the Translate step is scaled by Time.deltaTime.
    /// </summary>
    public float mf_carSpeed;
    float _startDist;


    void Start()
    {
        mv_startPoint = this.transform.position;
        mb_moveBack = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 _endPoint = mt_endPoint.position;
        _startDist = Vector3.Distance(mv_startPoint, _endPoint);
        CarDrive();
    }

    public void CarDrive()
    {
        // Within 1 unit of the target the car stops moving, and once a collision has set
        // mb_moveBack it stops too.
        if (Vector3.Distance(this.transform.position, mt_endPoint.position) > 1f && !mb_moveBack)
        {
            Vector3 _endPoint = mt_endPoint.position;
            // The target's height is replaced with the car's own so LookAt turns the car only
            // around the vertical axis and keeps it level.
            _endPoint.y = this.transform.position.y;
            this.transform.LookAt(_endPoint);
            this.transform.Translate(Vector3.forward * Time.deltaTime * mf_carSpeed);
        }
        else
        {
            Invoke("DestroySelf", 2f);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("name=" + collision.gameObject.tag);
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "opponent")
        {
            mb_moveBack = true;
            Invoke("DestroySelf", 2f);
        }
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

}
