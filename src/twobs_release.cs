using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Only holds the two button references. Start and Update do nothing.
/// </summary>
public class twobs_release : MonoBehaviour
{
    [SerializeField] private Button up;
    [SerializeField] private Button down;


    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
