/*
 * Wires UI buttons to the GoogleGPGS singleton: it signs in at startup and on request, opens
 * leaderboards or a login prompt, and opens a web page.
 */
using UnityEngine;

public class GoogleServices: MonoBehaviour
{

  
    // Start is called before the first frame update
    void Start()
    {
        
        GoogleGPGS.Instance().Login();
    }

        // Update is called once per frame
    void Update()
    {
        
    }

    public void LeaderBoard()
    {
        if(GoogleGPGS.Instance().IsUserLoggedIn())
        {
            GoogleGPGS.Instance().ShowAllLeaderboards();
        }

        if (!GoogleGPGS.Instance().IsUserLoggedIn())
        {
            // When the user is not signed in, the GameManager on the object tagged "gm" shows the
            // login request instead of the leaderboards.
            GameObject.FindWithTag("gm").GetComponent<GameManager>().AskLogin();
        }
    }
    public void SydeVo()
    {
        Application.OpenURL("https://twitter.com/ExampleDeveloper");
    }

    public void LogIn ()
    {
        GoogleGPGS.Instance().Login();

        print("Logging In");
    }
}
