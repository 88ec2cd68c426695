/*
 * Spawns one moving row of cubes under this object, with a horizontal speed set by the level it
 * belongs to. Start first reads the parent's name to pick the speed, then instantiates one of two
 * prefabs, passes the speed to its CubeTranslation and parents the copy here.
 */
using UnityEngine;

public class RandomCubes : MonoBehaviour
{
    [SerializeField] private GameObject cubes1; // prefab cubesa za spawnat 
    [SerializeField] private GameObject cubes2;

    private float speed;

    void Start()
    {
        AssignSpeed();
        SpawnGameObject();
    }

    private void AssignSpeed() // Brzina cubesa ovisi o levelu roditelja, svaki sljedeći level je brži
    {
        // Unity names an instantiated copy with a (Clone) suffix, so a parent copied from a prefab
        // named Level3 matches "Level3(Clone)" and gives 4.6. Speeds rise by 0.4 per level, from
        // 3.8 up to 7. Any other parent name leaves speed at its default 0.
        switch (gameObject.transform.parent.name) 
        {
            case "Level1(Clone)":
                speed = 3.8f;
                break;
            case "Level2(Clone)":
                speed = 4.2f;
                break;
            case "Level3(Clone)":
                speed = 4.6f;
                break;
            case "Level4(Clone)":
                speed = 5f;
                break;
            case "Level5(Clone)":
                speed = 5.4f;
                break;
            case "Level6(Clone)":
                speed = 5.8f;
                break;
            case "Level7(Clone)":
                speed = 6.2f;
                break;
            case "Level8(Clone)":
                speed = 6.6f;
                break;
            case "Level9(Clone)":
                speed = 7f;
                break;
               
        }
    }

    private void SpawnGameObject() // Spawnajmo neke cubesove
    {
        // Integer Random.Range excludes 4, so the result is 1, 2 or 3. That picks cubes1 two times
        // in three and cubes2 one time in three.
        switch (Random.Range(1,4))
        {
            case 1:
            case 2:
                GameObject newCubes = Instantiate(cubes1, gameObject.transform.position, Quaternion.identity); //Dobimo objekt za kasniju manipulaciju
                // This runs before CubeTranslation.Start, whose InitialDirection negates the value
                // when goLeft is set. So Level3 with goLeft moves at -4.6.
                newCubes.GetComponent<CubeTranslation>().SetSpeed(speed); // Setamo novi speed onoj skripti
                // Parenting keeps the cubes in this object's hierarchy, so they are destroyed
                // together with it or any of its ancestors.
                newCubes.transform.parent = gameObject.transform; // Promijenimo mu parenta u ovaj objekt
                break;
            case 3:
                newCubes = Instantiate(cubes2, gameObject.transform.position, Quaternion.identity);
                newCubes.GetComponent<CubeTranslation>().SetSpeed(speed);
                newCubes.transform.parent = gameObject.transform;
                break;
        }
    }
}
