/*
 * Reads and writes level segments as XML whose root element transforms holds one position element
 * per obstacle. Each position element has x, y and z children and an ObsType child carrying that
 * enum as an XmlSerializer document. The constructor loads the 24 segment text assets from
 * Resources, ReadPartXmlInGame parses one of them into Obstruction objects, and ReadPartXml parses
 * the same format from a file under Application.dataPath. CreatePartToXml builds that format from
 * a scene hierarchy, storing x as the gap to the previous obstacle and y relative to an upper or
 * lower reference. The remaining methods work on separate fixed-name files.
 */
using UnityEngine;
using System.Xml;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
public class XMLManager {
    /// <summary>
    /// Indexed [group, segment]; an entry is null when Resources has no asset at
    /// Levels/level{group}_{segment}.
    /// </summary>
    public TextAsset[,] textAsset;

    /// <summary>
    /// Loads groups 0 to 3 with six segments each; MainSceneManager draws its random segments from
    /// groups 2 and 3.
    /// </summary>
    public XMLManager()
    {
        textAsset = new TextAsset[4, 6];
        //级别1
        for (int l = 0; l < 6; l++)
        {
            textAsset[0,l] = (TextAsset)Resources.Load("Levels/"+"level0_"+l );
        }
        for (int l = 0; l < 6; l++)
        {
            textAsset[1,l] = (TextAsset)Resources.Load("Levels/"  +"level1_"+l );
        }
        for (int l = 0; l < 6; l++)
        {
            textAsset[2,l] = (TextAsset)Resources.Load("Levels/"  +"level2_"+l );
        }
        //level3是随机级别
        for (int l = 0; l < 6; l++)
        {
            textAsset[3,l] = (TextAsset)Resources.Load("Levels/" +"level3_"+l );
        }
       
    }
	/// <summary>
	/// Returns a new list, empty when the asset is missing, so callers can iterate it without a
	/// null check. first must be 0 to 3 and second 0 to 5, or the array index throws. The root must
	/// be transforms, or SelectSingleNode yields null and ChildNodes throws. Every child of it must
	/// be an element, since the foreach casts each node to XmlElement.
	/// </summary>
	public List<Obstruction> ReadPartXmlInGame(int first,int second){

        
        List<Obstruction> list = new List<Obstruction>();
        if (textAsset[first, second] != null)
        {
            XmlDocument xml_document = new XmlDocument();
            // With no resolver, external DTDs or entities named in the text are not fetched.
            xml_document.XmlResolver = null;
            xml_document.LoadXml(textAsset[first, second].text);
            XmlNodeList node_list = xml_document.SelectSingleNode("transforms").ChildNodes;

            foreach (XmlElement node in node_list)
            {

                Obstruction partsp = new Obstruction();

                partsp.name = node.GetAttribute("name");
                // A coordinate missing from the entry stays 0.
                float x = 0;
                float y = 0;
                float z = 0;
                foreach (XmlElement node2 in node.ChildNodes)
                {
                    if (node2.Name == "x")
                    {
                        // Numbers are read and written with a dot, whatever the culture.
                        x = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    if (node2.Name == "y")
                    {
                        y = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    if (node2.Name == "z")
                    {
                        z = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    // Rebuilt after every child, so after the loop it holds whichever of x, y and
                    // z were found, in any child order.
                    partsp.selfPosition = new Vector3(x, y, z);

                    if (node2.Name == "ObsType")
                    {
                        // The element text is itself a complete serialized ObsType document, as
                        // written by SerializeObject.
                        partsp.ot = (ObsType)DeserializeObject(node2.InnerText); ;
                    }

                }
                list.Add(partsp);
            }
            Debug.Log("Read level" + first + "_" + second + ".xml OK！");
        }
        else
        {
            Debug.Log("level" + first + "_" + second + ".xml 不存在！");
        }
        return list;
	}
    /// <summary>
    /// 读取包含障碍的xml文件，还原list。
    /// </summary>
    /// <param name="xml_name"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<Obstruction> ReadPartXml(string xml_name, List<Obstruction> list)
    {

        // Same parsing as ReadPartXmlInGame, but from Application.dataPath/{xml_name}.xml. Entries
        // are appended to the caller's list and that same list is returned; a missing file leaves
        // it unchanged.
        string xml_path = Application.dataPath + "/" + xml_name + ".xml";
        if (File.Exists(xml_path))
        {
            XmlDocument xml_document = new XmlDocument();
            xml_document.XmlResolver = null;
            xml_document.Load(xml_path);
            XmlNodeList node_list = xml_document.SelectSingleNode("transforms").ChildNodes;

            foreach (XmlElement node in node_list)
            {

                Obstruction partsp = new Obstruction();

                partsp.name = node.GetAttribute("name");
                float x = 0;
                float y = 0;
                float z = 0;
                foreach (XmlElement node2 in node.ChildNodes)
                {
                    if (node2.Name == "x")
                    {
                        x = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    if (node2.Name == "y")
                    {
                        y = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    if (node2.Name == "z")
                    {
                        z = float.Parse(node2.InnerText, CultureInfo.InvariantCulture);
                    }
                    partsp.selfPosition = new Vector3(x, y, z);

                    if (node2.Name == "ObsType")
                    {
                        partsp.ot = (ObsType)DeserializeObject(node2.InnerText); ;
                    }

                }
                list.Add(partsp);
            }
            Debug.Log("Read " + xml_name + " OK!");
        }
        else
        {
            Debug.Log(xml_name + ".xml 不存在！");
        }

        return list;
    }
    /// <summary>
    /// 生成包含障碍的xml文件(Parts顺转)。
    /// </summary>
    /// <param name="t"></param>
    public void CreatePartToXml(Transform player, Transform t, Transform up, Transform down)
    {
        // t must hold exactly one child whose name splits on single spaces into at least three
        // words, the second and third being integers. A child named "Part 2 3" writes
        // level2_3.xml. Any other child count only logs a prompt.
        if (t.childCount == 1)
        {
            Transform objects = t.GetChild(0);
            string name = objects.name;
            string[] names = name.Split(' ');
            int first = int.Parse(names[1]);
            int second= int.Parse(names[2]);
            string xml_name = "level" + first + "_" + second + ".xml";
            string xml_path = Application.dataPath + "/" + xml_name;
            // The old file is deleted first, so the check below succeeds and the segment is
            // rebuilt from scratch.
            if (File.Exists(xml_path))
            {
                File.Delete(xml_path);
                Debug.Log("请注意：旧文件已经被删除！！！！！");
            }
            List<Transform> children = new List<Transform>();
            for (int i = 0; i < objects.childCount; i++)
            {
                children.Add(objects.GetChild(i));
            }
            //获取点按x坐标轴升序
            var SortByNameAsc = children.OrderBy(n => (n.position.x));
            children = SortByNameAsc.ToList();


          
            if (!File.Exists(xml_path))
            {
                XmlDocument xml_document = new XmlDocument();

                XmlElement node1 = xml_document.CreateElement("transforms");

                int execl = 0;
                foreach (Transform t2 in children)
                {
                    //获取障碍类型
                    ObsType ot = t2.GetComponent<Obstacle>().obsType;



                    XmlElement node = xml_document.CreateElement("position");
                    // id is the entry's index after sorting.
                    node.SetAttribute("id", "" + execl);
                    node.SetAttribute("name", t2.name);
                    XmlElement nodex = xml_document.CreateElement("x");
                    //得到章节内障碍的偏移
                    float offsetDistance = 0f;
                    // The first obstacle measures from the player, each later one from the
                    // obstacle before it. With the player at x 0 and obstacles at 5, 8 and 12, the
                    // stored values are 5, 3 and 4.
                    if (execl == 0)
                    {
                        offsetDistance = t2.position.x - player.position.x;
                    }
                    else
                    {
                        offsetDistance = t2.position.x - children[execl - 1].position.x;
                        
                        Debug.Log(offsetDistance);
                    }

                  
                    // Invariant culture writes a dot separator, matching the invariant parse on
                    // reading.
                    nodex.InnerText = offsetDistance.ToString(CultureInfo.InvariantCulture);
                    
                    // Types 滚轮上, 钩子 and 钩子动 measure downward from up; all others measure upward
                    // from down. For example, up at 6 and a 钩子 at 4.5 gives 1.5.
                    float offsetHeight = 0f;
                    //计算获得与质心的偏移
                    if (ot == ObsType.滚轮上||ot==ObsType.钩子||ot==ObsType.钩子动)
                    {
                        offsetHeight = up.position.y - t2.position.y;
                    }
                    else
                    {
                        offsetHeight = t2.position.y - down.position.y;
                    }
                    XmlElement nodey = xml_document.CreateElement("y");
                    nodey.InnerText = offsetHeight.ToString(CultureInfo.InvariantCulture);
                    // Segment entries always get z -1.
                    XmlElement nodez = xml_document.CreateElement("z");
                    //放置状态
                    nodez.InnerText = "-1";

                    // The enum is stored as a full XmlSerializer document in the element text;
                    // XmlDocument escapes its markup when saving.
                    string typeName = SerializeObject(ot);
                    XmlElement nodeObsType = xml_document.CreateElement("ObsType");
                    nodeObsType.InnerText = typeName;
                    node.AppendChild(nodex);
                    node.AppendChild(nodey);
                    node.AppendChild(nodez);
                    node.AppendChild(nodeObsType);
                    node1.AppendChild(node);
                    execl++;
                }
                xml_document.AppendChild(node1);

                xml_document.Save(xml_path);
                Debug.Log("create  " + xml_name + " OK!");
            }
           
        }
        else
        {
            Debug.Log("你编辑好片段了吗？");
        }
    }
    /// <summary>
    /// Writes Obstacle.xml with only a y per direct child of t, in hierarchy order, using the same
    /// up/down rule as CreatePartToXml. Unlike that method, it leaves an existing file untouched
    /// and writes nothing, and it does nothing when t has no children.
    /// </summary>
    public void CreateOriXml(Transform t, Transform up, Transform down)
    {
        if (t.childCount >= 1)
        {

            string xml_path = Application.dataPath + "/"+"Obstacle"+".xml";
            if (!File.Exists(xml_path))
            {
                XmlDocument xml_document = new XmlDocument();

                XmlElement node1 = xml_document.CreateElement("transforms");

                for (int execl = 0; execl < t.childCount; execl++)
                {
                    Transform t2 = t.GetChild(execl);
                    //获取障碍类型

                    ObsType ot = t2.GetComponent<Obstacle>().obsType;



                    XmlElement node = xml_document.CreateElement("position");
                    node.SetAttribute("id", "" + execl);
                    node.SetAttribute("name", t2.name);

                    float offsetHeight = 0f;
                    //计算获得与质心的偏移
                    if (ot == ObsType.滚轮上 || ot == ObsType.钩子 || ot == ObsType.钩子动)
                    {
                        offsetHeight = up.position.y - t2.position.y;
                    }
                    else
                    {
                        offsetHeight = t2.position.y - down.position.y;
                    }
                    XmlElement nodey = xml_document.CreateElement("y");
                    nodey.InnerText = offsetHeight.ToString(CultureInfo.InvariantCulture);
                   
                    
                    node.AppendChild(nodey);
                    node1.AppendChild(node);
                    
                }
                xml_document.AppendChild(node1);

                xml_document.Save(xml_path);
                Debug.Log("create Obstacle.xml OK!");
            }

        }
       
    }
	

    /// <summary>
    /// Loads ObstaclesFixedToGround.xml if present and visits the y child of entries named Stone,
    /// Flower, Pyramid, Spider or RedNose. The branch bodies are empty, so no value from the file
    /// is kept.
    /// </summary>
    public void ReadyXml()
    {
        string xml_path = Application.dataPath + "/" + "ObstaclesFixedToGround" + ".xml";
        if (File.Exists(xml_path))
        {
            //创建xml文档
            XmlDocument xml_document = new XmlDocument();
            xml_document.XmlResolver = null;
            xml_document.Load(xml_path);
            //遍历所有节点
            XmlNodeList node_list = xml_document.SelectSingleNode("transforms").ChildNodes;

            foreach (XmlElement node in node_list)
            {
                if (node.GetAttribute("name") == "Stone")
                {
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "y")
                        {
                        }
                    }
                }
                else if (node.GetAttribute("name") == "Flower")
                {
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "y")
                        {
                        }
                    }
                }
                else if (node.GetAttribute("name") == "Pyramid")
                {
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "y")
                        {
                        }
                    }

                }
                else if (node.GetAttribute("name") == "Spider")
                {
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "y")
                        {
                        }
                    }
                }
                else if (node.GetAttribute("name") == "RedNose")
                {
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "y")
                        {
                        }
                    }
                }
            }
            Debug.Log("Read MeetingObjsFixedOffsetToGro.Xml OK!");
        }

    }
	/// <summary>
	/// Writes MeetingObjsFixedOffsetToGro.xml with one fixed RedNose entry (x 0, y 1, z 2 with an
	/// id attribute on z), only when that file does not exist yet.
	/// </summary>
	public void createXml(){

        string xml_path = Application.dataPath + "/" + "MeetingObjsFixedOffsetToGro" + ".xml";
        if (!File.Exists(xml_path))
        {
            XmlDocument xml_document = new XmlDocument();

            XmlElement node1 = xml_document.CreateElement("transforms");

            XmlElement node = xml_document.CreateElement("position");
            node.SetAttribute("id","0");
            node.SetAttribute("name","RedNose");
            XmlElement nodex = xml_document.CreateElement("x");
            nodex.InnerText = "0";
            XmlElement nodey = xml_document.CreateElement("y");
            nodey.InnerText = "1";
            XmlElement nodez = xml_document.CreateElement("z");
            nodez.InnerText = "2";
            nodez.SetAttribute("id", "1");
            node.AppendChild(nodex);
            node.AppendChild(nodey);
            node.AppendChild(nodez);
            node1.AppendChild(node);
            xml_document.AppendChild(node1);

            xml_document.Save(xml_path);
            Debug.Log("createXml OK!");
        }

	}
	/// <summary>
	/// Edits my.xml in place: the first entry with id 0 gets id 1000 and its z text replaced. break
	/// stops after that entry, and the file is saved again even when nothing matched.
	/// </summary>
	public void UpdateXml(){

        string xml_path = Application.dataPath + "/" + "my" + ".xml";
        if (File.Exists(xml_path))
        {
            //创建xml文档
            XmlDocument xml_document = new XmlDocument();
            xml_document.XmlResolver = null;

            xml_document.Load(xml_path);

            XmlNodeList node_list = xml_document.SelectSingleNode("transforms").ChildNodes;

            foreach (XmlElement node in node_list)
            {

                if (node.GetAttribute("id") == "0")
                {
                    node.SetAttribute("id", "1000");
                    
                    foreach (XmlElement node2 in node.ChildNodes)
                    {
                        if (node2.Name == "z")
                        {
                            node2.InnerText = "update00000";
                        }
                    }
                    break;
                }

            }
            xml_document.Save(xml_path);
            Debug.Log("UpdateXml OK!");
        }
		
	}
   
    //UTF8Encoding
    private string UTF8ByteArrayToString(byte[] characters)
    {

        // Decodes the whole byte array as UTF-8, turning the serializer's output bytes into the
        // stored string.
        UTF8Encoding encoding = new UTF8Encoding();
        string constructedString = encoding.GetString(characters);
        return (constructedString);
    }

    private byte[] StringToUTF8ByteArray(string pXmlString)
    {

        // Inverse of the above; feeds a stored string back to the deserializer.
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }
    // Here we serialize our ObsType object using the XmlSerializer class
    private string SerializeObject(object pObject)
    {

        // The serializer is built for ObsType regardless of the argument, so pObject must be an
        // ObsType value or Serialize throws.
        string XmlizedString = null;
        MemoryStream memoryStream = new MemoryStream();
        XmlSerializer xs = new XmlSerializer(typeof(ObsType));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        // BaseStream is the same memory stream given to the writer, so ToArray returns what the
        // serializer wrote into it.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;

        XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
        return XmlizedString;
    }

    // Here we deserialize it back into its original form
    private object DeserializeObject(string pXmlizedString)
    {

        // Reads through an XmlReader over the string's UTF-8 bytes, so the input must be a
        // serialized ObsType document like SerializeObject returns; other text makes Deserialize
        // throw.
        XmlSerializer xs = new XmlSerializer(typeof(ObsType));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
        return xs.Deserialize(XmlReader.Create(memoryStream, new XmlReaderSettings()));

    }
}
