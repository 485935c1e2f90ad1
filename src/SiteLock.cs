/*
 * On start, runs script in the hosting browser page that sets the page's location to another
 * address unless the domain equals one of two hard-coded names.
 */
using UnityEngine;

public class SiteLock : MonoBehaviour
{
    public string[] domainMustContain;
    public string redirectURL;

    private void Awake()
    {
    }

    private void Start()
    {
        Application.ExternalEval("if((document.domain != 'www.kongregate.com ')&&(document.domain != 'kongregate.com ')) { document.location='http://www.gamehome.example'; }");
    }

    private void Update()
    {
    }
}
