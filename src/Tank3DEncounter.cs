using UnityEngine;

public class Tank3DEncounter : MonoBehaviour
{
    public int Id;

    /// <summary>
    /// Shared by every instance; subscribers tell tanks apart by the Id passed.
    /// </summary>
    public static System.Action<int> OnTankEncounter;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged PlayerTank fire it.
        if (other.CompareTag("PlayerTank") && OnTankEncounter != null)
        {
            OnTankEncounter(Id);
        }
    }

    void OnTriggerExit(Collider other)
    {

    }

    void OnTriggerStay(Collider other)
    {

    }
}
