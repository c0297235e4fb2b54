/*
 * Downloads an XML file from xmlLink at start. If it arrives within five seconds, two text values
 * from each of the first two Game elements are copied into AdConstants.crossPromoArray.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;

public class CrossPromoXmlData : MonoBehaviour
{
  public string xmlLink;
  private WWW www;

  private bool waitForInternet;
  private int timeToWieghtForLoading = 5;

  private string url = string.Empty; 


  void Awake()
  {
    DontDestroyOnLoad(this);
  }


  // `Use this for initialization
  void Start()
  {
    www = new WWW(xmlLink);
    StartCoroutine(GetServerXml());
  }
  IEnumerator GetServerXml()
  {
    waitForInternet = true;
    StartCoroutine(checkInternetFile((isConnected) =>
     {
       if (isConnected && waitForInternet)
       {
         waitForInternet = false;
         loadXML(www.text);
       }
     }));
    // After five seconds waitForInternet is cleared, so a download that finishes later is ignored
    // and the array keeps its previous values.
    yield return new WaitForSeconds(timeToWieghtForLoading);
    if (waitForInternet)
    {
      waitForInternet = false;
    }
  }

  /////////////////////////////////////////////////////////////////
  /// Check if Internet is Connected
  /////////////////////////////////////////////////////////////////
  IEnumerator checkInternetFile(Action<bool> action)
  {
    yield return www;
    if (www.error != null)
    {
      action(false);
    }
    else
    {
      action(true);
    }
  }
  private void loadXML(string text)
  {
    XmlDocument xmldoc = new XmlDocument();
    // A null resolver stops the parser from fetching external resources referenced by the
    // document.
    xmldoc.XmlResolver = null;
    xmldoc.LoadXml(text);

    XmlNodeList xmlElements = xmldoc.GetElementsByTagName("Game");

    // Needs at least two Game elements with three child nodes each. Children 1 and 2 fill slots 0
    // and 1 for the first game and slots 2 and 3 for the second; child 0 is skipped.
    XmlNodeList childList = xmlElements[0].ChildNodes;

    AdConstants.crossPromoArray[0] = childList[1].InnerText;
    AdConstants.crossPromoArray[1] = childList[2].InnerText;

    childList = xmlElements[1].ChildNodes;

    AdConstants.crossPromoArray[2] = childList[1].InnerText;
    AdConstants.crossPromoArray[3] = childList[2].InnerText;

  }


}
