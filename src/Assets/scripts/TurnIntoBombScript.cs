using UnityEngine;

public class TurnIntoBombScript : MonoBehaviour
{
    public Material bombMaterial;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(TransformPickupsIntoBombs());
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Every 5 seconds, one random remaining pickup turns into a bomb. This repeats until no
    /// pickups are left.
    /// </summary>
    private System.Collections.IEnumerator TransformPickupsIntoBombs()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);

            // Now pickup tag -> bomb tag
            GameObject[] pickups = GameObject.FindGameObjectsWithTag("Pickup");

            // Stop trying when all collected
            if (pickups.Length == 0)
                yield break;

            // Select a random pickup
            GameObject chosenPickup = pickups[Random.Range(0, pickups.Length)];

            // Set as a dangerous one
            chosenPickup.tag = "Bomb";
            // Requires a Renderer on every pickup. Assigning .material gives that object its own
            // material instance.
            chosenPickup.GetComponent<Renderer>().material = bombMaterial;
        }
    }
}
