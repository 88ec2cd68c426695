/*
 * Keeps this object alive across later SceneManager.LoadScene calls instead of destroying it.
 */
using UnityEngine;

public class DontDestoryOnLoad : MonoBehaviour
{
    void Awake() 
    {
        DontDestroyOnLoad(gameObject);   
    }
}
