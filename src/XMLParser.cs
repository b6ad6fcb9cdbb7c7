using UnityEngine;
using System.Xml;

public class XMLParser : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads product.xml from a Resources folder. A missing asset makes textasset null.
		TextAsset textasset = (TextAsset)Resources.Load("product");

		XmlDocument xmldoc = new XmlDocument();
		// A null resolver stops external entities and DTDs from being fetched.
		xmldoc.XmlResolver = null;
		
		xmldoc.LoadXml(textasset.text);
		
		// Takes only the first Level. With no match, indexing the empty list throws.
		XmlNode levelNode = xmldoc.SelectNodes("SurvivalMode/Level")[0];

		for (int i=0; i<levelNode.ChildNodes.Count; i++){
			Debug.Log("-" + levelNode.ChildNodes.Item(i).InnerText);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
