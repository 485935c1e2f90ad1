using System;
using UnityEngine;

/// <summary>
/// Flies to random points inside the Xmin..Xmax, Ymin..Ymax box, rests at each, and after a final
/// point at Ymax starts a new round.
/// </summary>
public class YarasaUcusu : MonoBehaviour
{
    public float hiz = 100F; //buraya farklı float değerler verince değişiyor, hız ayarlamak için sadece
    private float z = 4; //kodla değiştiremeyiz olduğu pozisyonu
    private Vector3 yeniPozisyon;
    private Vector3 hedefPozisyon;
    private float hedefX;
    private float hedefY;
    private float hizX;
    private float hizY;
    private float x1;
    private float x2;
    private float y1;
    private float y2;

    private float Xmin = -16; //ucacagı yerlerin sınırlarını belirten sayılar
    private float Xmax = 9;
    private float Ymin = 10;
    private float Ymax = 24;
    
    private float hedefSayisi; //geçtiği hedef sayısını tutan obje
    private float hedefMin = 3; //min hedef değeri 3 yani baslangıç+hedef1+hedef2+hedef3+final son hedef şuanlık
    private float hedefMax = 7; //max hedef değeri 7
    private float hedefSayaci;
    private float yarasaTimer;
    
    private float araBekleme; //diğer hedeflerde bekleme süresi
    private float finalBekleme;//son hedefte bekleme süresi
    private float checkBekleme;//bekleme süresi kontrolu yapıp içine ya araBekleme ya finalBekleme koyuyoruz
    private bool bekleme;
    
    private float waitUntilTime = -1f;//bu iki obje işlemelerinde başlama süredi ayarlalamak için
    public float ucusDelay;//burada istediğim kadar zaman başlamadan bekle yapabiliyorum
    
	void Start()
	{
        // These waits are picked once and kept for the object's lifetime.
        araBekleme = UnityEngine.Random.Range(2,4); //arada bekleme hedef olup olmamaasına göre burada bu süreye de karar veriliyor.
        finalBekleme = UnityEngine.Random.Range(5,9);
        waitUntilTime = Time.time + ucusDelay; //ucusDelay süresi kadar bekler
        HedefSayisiBelirle();
	}

    void HedefSayisiBelirle()
    {
        // The float overload of Range returns 3 to 7, so the rounded count is 3 to 7 and the
        // branch for 1 is never taken.
        hedefSayisi = Mathf.Round(UnityEngine.Random.Range(hedefMin, hedefMax));
        if (hedefSayisi == 1)
        {
            FinalHedef();
        }
        else
        {       
            HedefBelirle();
        }
    }

    void HedefBelirle()
    {
        hedefX = UnityEngine.Random.Range(Xmin, Xmax);
        hedefY = UnityEngine.Random.Range(Ymin, Ymax);
        //yarasa ona gideceği hedefin pozisyonu tutuluyor
        hedefPozisyon = new Vector3(hedefX, hedefY, z);        
    }
    void FinalHedef()
    {
        hedefX = UnityEngine.Random.Range(Xmin, Xmax);
        // The final target always sits on the top edge of the box.
        hedefY = Ymax;
        //yarasa ona gideceği hedefin pozisyonu tutuluyor
        hedefPozisyon = new Vector3(hedefX, hedefY, z);
    }

    void Update()
    {
        // Movement stops whenever timeScale is anything other than exactly 1, not only at 0.
        if (Time.timeScale == 1)//pause olmadığı zamanlarda işlemler aktif oluyor.
        {
            if (Time.time < waitUntilTime)
            {
                return;
            }
            if (!bekleme)
            {
                x1 = transform.position.x; //gazeğece pozisyonu hangi sayılardaysa x1
                // Each frame covers 1/hiz of the remaining gap, so with hiz 100 the bat slows as
                // it nears the target and the speed depends on frame rate.
                hizX = (hedefX - transform.position.x) / hiz; //x+ olup olmaması
                x2 = x1 + hizX; //gideceği yer

                y1 = transform.position.y; //y ekseninde gideceği pozisyonu hangi sayılardaysa
                hizY = (hedefY - transform.position.y) / hiz;//yarasa mı yukarı aşağımı gidicek?
                y2 = y1 + hizY;

                yeniPozisyon = new Vector3(x2, y2, z);//Gideceği pozisyon
                transform.position = yeniPozisyon;//yarasa gidiyor.
            }           
            // Uses the position written last frame; before the first move yeniPozisyon is zero, so a
            // target near the origin would count as reached at once.
            if (Mathf.Abs(hedefPozisyon.x - yeniPozisyon.x) < 1 &&
                Mathf.Abs(hedefPozisyon.y - yeniPozisyon.y) < 1)
            {
                bekleme = true;
                // hedefSayaci passes hedefSayisi only once the final target has been counted, so
                // that stop waits finalBekleme.
                if (hedefSayaci > hedefSayisi)
                {
                    checkBekleme = finalBekleme;
                }
                else
                {
                    checkBekleme = araBekleme;
                }

                // A zero timer marks a fresh arrival: the stop is counted once and timing begins.
                if (yarasaTimer == 0)
                {
                    hedefSayaci += 1;
                    yarasaTimer += Time.deltaTime;
                }

                else if (yarasaTimer >= checkBekleme)
                {
                    bekleme = false;
                    yarasaTimer = 0;
                    if (hedefSayaci == hedefSayisi)
                    {
                        FinalHedef();
                    }
                    else if (hedefSayaci > hedefSayisi)
                    {
                        // After the final target the counter resets and a new count and first
                        // target are drawn.
                        hedefSayaci = 0;
                        HedefSayisiBelirle();
                    }
                    else
                    {
                        HedefBelirle();
                    }
                }
                else
                {
                    yarasaTimer += Time.deltaTime;
                }
            }
        }
    }
}
