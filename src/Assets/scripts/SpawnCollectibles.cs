using UnityEngine;

public class SpawnCollectibles : MonoBehaviour
{
    private const int unityDefaultPlaneSize = 10;

    public int numOfCollectibles = 20;
    public GameObject collectiblePrefab;
    public Vector3 spawnAreaMin;
    public Vector3 spawnAreaMax;
    public GameObject plane; // defaultnak a Unity-s Plane objektum a szélessége és hossza 10 Unity egység

    // Start is called before the first frame update
    void Start()
    {
        SpawnItems();
    }

    // Spawn collectible items randomly on startup.
    void SpawnItems()
    {
        if (collectiblePrefab == null)
        {
            Debug.LogError("Collectible Prefab is not assigned.");
            return;
        }

        // If plane is null, this only logs, and the min/max values set in the Inspector stay in
        // use.
        SetMinAndMaxBoundariesForSpawning();

        Quaternion rotation = collectiblePrefab.transform.rotation;

        // Zero or a negative count spawns nothing.
        for (int i = 0; i < numOfCollectibles; i++)
        {
            // Height is fixed at 0.5, so the y values of min and max are never used.
            Vector3 spawnPosition = new Vector3(Random.Range(spawnAreaMin.x, spawnAreaMax.x), 0.5f, Random.Range(spawnAreaMin.z, spawnAreaMax.z));
            Instantiate(collectiblePrefab, spawnPosition, rotation);
        }
    }

    // A mezőnk kicsit kisebb legyen, hogy du ne kelljen nagyon a collectible-ök közelébe menni.
    // A mezők közepét a plane transform-jának a position-ja adja meg.
    private void SetMinAndMaxBoundariesForSpawning()
    {
        if (plane == null)
        {
            Debug.LogError("Plane is not assigned.");
            return;
        }

        Transform planeTransform = plane.GetComponent<Transform>();

        float x = unityDefaultPlaneSize * planeTransform.localScale.x;
        float z = unityDefaultPlaneSize * planeTransform.localScale.z;

        Vector3 planeCenter = planeTransform.position;

        // Dividing by 2.2 rather than 2 keeps items off the edges. For example, scale 2 gives 20
        // units, so items span ±9.09 around the centre instead of ±10.
        spawnAreaMin = new Vector3(planeCenter.x - x / 2.2f, planeCenter.y, planeCenter.z - z / 2.2f);
        spawnAreaMax = new Vector3(planeCenter.x + x / 2.2f, planeCenter.y, planeCenter.z + z / 2.2f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Pickup") || other.CompareTag("Hurdle"))
        {
            Vector3 objPosition = other.transform.position;

            // Shifts an overlapping pickup or hurdle by 10 units on x and z, out of this trigger.
            Vector3 newPosForCollectible = new Vector3(objPosition.x + 10, objPosition.y, objPosition.z + 10);
            other.transform.position = newPosForCollectible;
        }
    }
}
