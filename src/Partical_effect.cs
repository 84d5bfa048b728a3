/*
 * Plays delivery feedback when this object's trigger meets one of eight tagged points. Start
 * collects the objects tagged Customer once and hides the eight effects and the delivered text. On
 * a point1 to point8 contact, the matching effect is shown. A coroutine started by name then shows
 * the shared text and later hides both, and every collected customer is scheduled for destruction.
 */
using UnityEngine;
using System.Collections;

public class Partical_effect : MonoBehaviour
{
    public GameObject partcal_happy1;
    public GameObject partcal_happy2;
    public GameObject partcal_happy3;
    public GameObject partcal_happy4;
    public GameObject partcal_happy5;
    public GameObject partcal_happy6;
    public GameObject partcal_happy7;
    public GameObject partcal_happy8;
    public GameObject[] Customers;
    public GameObject txt_iceCreamDeliverd;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

        // The array is filled once here, so customers that appear after Start are not included.
        Customers = GameObject.FindGameObjectsWithTag("Customer");

        partcal_happy1.SetActive(false);
        partcal_happy2.SetActive(false);
        partcal_happy3.SetActive(false);
        partcal_happy4.SetActive(false);
        partcal_happy5.SetActive(false);
        partcal_happy6.SetActive(false);
        partcal_happy7.SetActive(false);
        partcal_happy8.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);




    }

    // Update is called once per frame
    void Update()
    {
        // Logs the customer count every frame. Destroyed entries stay in the array, so the logged
        // length does not fall after deliveries.
        Debug.Log("Robin :" + Customers.Length);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "point1")           //Level 1
        {
            partcal_happy1.SetActive(true);
            Debug.Log("partical 1");

            // StartCoroutine with a string looks the method up by name at run time, so renaming
            // waitforparticals1 breaks this call without a compile error.
            StartCoroutine("waitforparticals1");
            // Destroy's second argument delays removal by 2 seconds. For points 1 to 7, customers
            // vanish one second after the effect and text are hidden.
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }

        // These are separate ifs, not else-ifs, but an object has a single tag, so at most one
        // branch runs per contact.
        if (other.tag == "point2")
        {

            partcal_happy2.SetActive(true);
            StartCoroutine("waitforparticals2");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }
        if (other.tag == "point3")
        {

            partcal_happy3.SetActive(true);
            StartCoroutine("waitforparticals3");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }
        if (other.tag == "point4")
        {

            partcal_happy4.SetActive(true);
            StartCoroutine("waitforparticals4");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);


        }
        if (other.tag == "point5")
        {

            partcal_happy5.SetActive(true);
            StartCoroutine("waitforparticals5");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }
        if (other.tag == "point6")
        {

            partcal_happy6.SetActive(true);
            StartCoroutine("waitforparticals6");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }
        if (other.tag == "point7")
        {

            partcal_happy7.SetActive(true);
            StartCoroutine("waitforparticals7");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);


        }
        if (other.tag == "point8")
        {

            partcal_happy8.SetActive(true);
            StartCoroutine("waitforparticals8");
            for (int i = 0; i < Customers.Length; ++i)
                Destroy(Customers[i], 2);

        }
    }
    IEnumerator waitforparticals1()
    {
        // Shows the shared delivered text, waits one second of scaled game time, then hides this
        // point's effect and the text.
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy1.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals2()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy2.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals3()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy3.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals4()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy4.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals5()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy5.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals6()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy6.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals7()
    {
        txt_iceCreamDeliverd.SetActive(true);
        yield return new WaitForSeconds(1);
        partcal_happy7.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }
    IEnumerator waitforparticals8()
    {
        txt_iceCreamDeliverd.SetActive(true);
        // Unlike points 1 to 7, the effect and text here stay up for 30 seconds, long after the
        // 2-second customer destruction.
        yield return new WaitForSeconds(30);
        partcal_happy8.SetActive(false);

        txt_iceCreamDeliverd.SetActive(false);
    }


}
