/*
 * Level menu that shows one star object per level marked cleared and loads the scene for the
 * chosen level. IsClear is static, so the marks survive scene loads for the rest of the run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelScene : MonoBehaviour
{
    public static bool[] IsClear = new bool[5];

    public GameObject[] Stars = new GameObject[5];

    void Start()
    {
        // Every star is set on or off, so each needs an assigned object.
        for(int i=0; i<5; i++)
        {
            if (IsClear[i])
                Stars[i].SetActive(true);
            else
                Stars[i].SetActive(false);
        }
    }

    void Update()
    {

    }

    public void Level1Click()
    {
        // Each level is marked when it is opened, before its scene loads, rather than when it is
        // finished.
        IsClear[0] = true;
        SceneManager.LoadScene("Colors");
    }

    public void Level2Click()
    {
        IsClear[1] = true;
        SceneManager.LoadScene("Level2");
    }

    public void Level3Click()
    {
        IsClear[2] = true;
        SceneManager.LoadScene("Level3");
    }
    public void Level4Click()
    {
        IsClear[3] = true;
        SceneManager.LoadScene("Level4");
    }

    public void Level5Click()
    {
        IsClear[4] = true;
        SceneManager.LoadScene("Level5");
    }

}
