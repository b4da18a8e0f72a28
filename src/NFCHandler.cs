/*
 * Polls an XML status file ten times a second and forwards a scanned ID to the dream selection.
 * Each tick reads the file only while DetailSelectionObject is inactive, then overwrites it with a
 * "null" state. A read ID is therefore acted on once, and scans made during detail selection are
 * discarded. ParsedID minus one becomes the zero-based dream ID passed to ReceiveID.
 */
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class NFCHandler : MonoBehaviour {

    private string XMLPath = "C:\\reply\\xml\\rfid_status\\app_status.xml";

    public DreamSelectionHandler MyDreamSelection;
    public GameObject DetailSelectionObject;
    private const float POLL_TIME = 0.1f;
    private float currentTime = 0;
    private int id;

    public bool PollEnabled
    {
        get
        {
            return !DetailSelectionObject.activeSelf;
        }
    }

    // Use this for initialization
    void OnEnable()
    {
        // Clearing on enable drops any state left from earlier.
        ClearXML();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (currentTime >= POLL_TIME)
        {
            if (PollEnabled)
            {

                Poll();
            }
            currentTime = 0;
            ClearXML();
        }
            
        currentTime += Time.deltaTime;
    }

    void SendId(int id)
    {
        MyDreamSelection.ReceiveID(id);
    }

    void Poll()
    {

        ReadXML();
        // -2 comes from ParsedID returning -1, the value for a state that does not parse.
        if(id != -2)
        {
            SendId(id);
        }
        
    }

    private void ReadXML()
    {
        XmlSerializer reader = new XmlSerializer(typeof(Element));


        using (StreamReader stream = new StreamReader(XMLPath))
        {
            Element el = (Element)reader.Deserialize(stream);
            Debug.Log(el.id);
            Debug.Log(el.ParsedID);
            id = el.ParsedID-1;
        }


    }

    private void ClearXML()
    {
        Element e = new Element("null");
        XmlSerializer writer = new XmlSerializer(typeof(Element));
        using (StreamWriter stream = new StreamWriter(XMLPath))
        {
            writer.Serialize(stream, e);
        }
    }

    [XmlRoot("app_status")]
    public class Element
    {
        [XmlElement("State")]
        public string id;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object.
        /// </summary>
        public Element()
        {
            id = "null";
        }

        public Element(string s)
        {
            id = s;
        }

        public int ParsedID
        {
            get
            {
                int finalID;
                // The characters after the first three must form an integer; the cleared "null"
                // leaves "l", so this returns -1.
                if(int.TryParse(id.Substring(3),out finalID))
                {
                    return finalID;
                }

                return -1;
            }
        }

    }

}
