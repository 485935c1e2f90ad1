/*
 * Acts as a kill zone. Anything entering its trigger is replaced by a splash effect and destroyed.
 * For the Player it also stops camera following, hides an active health bar and reloads the scene
 * two seconds later.
 */
using System.Collections;
using UnityEngine;

public class Remover : MonoBehaviour
{
    public GameObject splash;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled = false;
            if (GameObject.FindGameObjectWithTag("HealthBar").activeSelf)
                GameObject.FindGameObjectWithTag("HealthBar").SetActive(false);
            Instantiate(this.splash, col.transform.position, this.transform.rotation);
            Destroy(col.gameObject);
            // Started by name, so ReloadGame must keep that exact name.
            this.StartCoroutine("ReloadGame");
        }
        else
        {
            Instantiate(this.splash, col.transform.position, this.transform.rotation);
            Destroy(col.gameObject);
        }
    }

    private IEnumerator ReloadGame()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(Application.loadedLevel);
    }
}
