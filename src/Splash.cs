/*
 * Runs the splash screen: at start it hides each active child named New Text and logs the names
 * and texts it finds. After 0.5 seconds it loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {



    public void SplashUI()
    {
        Debug.Log("文本" + gameObject.name);
        // Without a true argument only active objects are returned, so inactive children are
        // neither logged nor hidden.
        Transform[] Text_Array = gameObject.transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < Text_Array.Length; i++)
        {
            Debug.Log("文本1"+Text_Array[i].name);
            if (Text_Array[i].name=="New Text")
            {
                Text_Array[i].gameObject.SetActive(false);
            }
            if (Text_Array[i].GetComponent<Text>()!= null)
            {
                Debug.Log("文本2" + Text_Array[i].GetComponent<Text>().text);
            }
            
        }
    }
    // Use this for initialization
    void Start()
    {
       SplashUI();
        Invoke("LoadMenu", 0.5f);
    }

     void LoadMenu()
    {
       SceneManager.LoadScene("MainMenu");
    }
}
