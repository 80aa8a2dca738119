/*
 * Looks up steps in a tool-helper XML file and returns their nodes or attributes.
 * LoadToolHelperXml scans every <step> element under the root and returns the first match, either
 * by code or, when no code is given, by name and optionally flag. GetTextByName, GetCurrentNode
 * and GetNextNode build on it, and GetNextNode chains two lookups through the nextcode attribute.
 * LoadToolHelperXmlIsNull returns a status line only for 项目概况.
 */
using System.Xml;
using System.IO;

namespace BelleTix
{
   public class ToolHelperXml
    {
       /// <summary>
       /// Returns null when the file is missing or code is the literal text "null". Matching is
       /// first-match, over all descendant step elements.
       /// </summary>
       public static XmlNode LoadToolHelperXml(string xmlPath,string flag, string name, string code="")
       {
           if (!File.Exists(xmlPath)||code=="null")
               return null;
           XmlDocument doc = new XmlDocument();
           // With no resolver, external resources referenced by the document are not fetched
           // during Load.
           doc.XmlResolver = null;
           doc.Load(xmlPath);//这是用来把一个XML文档加载到Dom

           XmlNodeList listNode = doc.DocumentElement.GetElementsByTagName("step");
           foreach (XmlNode node in listNode)//遍历
           {
               if (!string.IsNullOrEmpty(code))//code不为空，就用code去寻找xmlnode
               {
                   string newcode = ((XmlElement)node).GetAttribute("code");
                   if (code == newcode)
                   {
                       return node;
                   }
               }
               else//code为空，依据flag和name两个条件寻找xmlnode
               {
                   string tempName = ((XmlElement)node).GetAttribute("name");
                   string tempflag = ((XmlElement)node).GetAttribute("flag");
                   // With flag "1", both flag and name must match. Any other flag, including the
                   // "0" that all callers here pass, matches on name alone.
                   if (flag == "1")
                   {
                       if (flag == tempflag && name == tempName)
                       {
                           return node;
                       }
                   }
                   else
                   {
                       if (name == tempName)
                       {
                           return node;
                       }
                   }
               }
           }
           return null;
       }

       /// <summary>
       /// 判断对给定的条件常规判断后，返回提示或者按钮，针对情况不同进行处理
       /// </summary>
       /// <param name="mform"></param>
       /// <param name="xmlPath"></param>
       /// <param name="parentName"></param>
       /// <returns></returns>
       public static string LoadToolHelperXmlIsNull(ZBMainForm mform, string xmlPath,  string parentName)
       {
           string text="";
           // Only 项目概况 produces text. 评标办法 and any other name return an empty string.
           if (parentName == "项目概况")
           {
               if (XMGKOP.IsCanOutFromXMGK(mform, mform.ZBinfoTable, false))
               {

                   text = "已编写完成，点击下一步进入“评标办法”！";

               }
               else
               {
                   text = "未填写完成，请完成星号项！";
               }
           }
           else if (parentName == "评标办法")
           {

           }
           return text;
       }

       /// <summary>
       /// 按名称取得提示信息
       /// </summary>
       /// <param name="mform"></param>
       /// <param name="xmlPath"></param>
       /// <param name="name"></param>
       /// <returns></returns>
       public static string GetTextByName(ZBMainForm mform, string xmlPath, string name)
       {
           string text = "";
           // Returns the text attribute of the first step with this name, or "" when none matches.
           XmlNode node = LoadToolHelperXml(xmlPath, "0", name);
           if (node != null)
           {     
               text = ((XmlElement)node).GetAttribute("text");
           }
           return text;
       }
                     
     
       /// <summary>
       /// 电子标书中的下一步操作
       /// </summary>
       /// <param name="mform"></param>
       /// <param name="xmlPath"></param>
       /// <param name="name"></param>
       /// <returns></returns>
       public static XmlNode GetNextNode(ZBMainForm mform, string xmlPath, string name)
       {
           XmlNode node = LoadToolHelperXml(xmlPath, "0", name);
           if (node != null)
           {
               // If the step has no nextcode attribute, GetAttribute returns "". The second lookup
               // then falls back to name matching and returns the same step again.
               string code = ((XmlElement)node).GetAttribute("nextcode");

               node = LoadToolHelperXml(xmlPath, "0", name, code);
               if (node == null)
               {
                   return null;
               }
               string strName = ((XmlElement)node).GetAttribute("name");
               string strParentName = ((XmlElement)node).GetAttribute("parentname");
               string textPanel = mform.ZBinfoTable.GetCellString(strName);
           }
           return node;
       }
       /// <summary>
       /// 取得用户点击按钮的时候当前的位置
       /// </summary>
       /// <param name="mform"></param>
       /// <param name="xmlPath"></param>
       /// <param name="name"></param>
       /// <returns></returns>
        public static XmlNode GetCurrentNode(ZBMainForm mform, string xmlPath, string name)
        {
            // Performs the same lookup as GetTextByName but returns the node itself, or null.
            return LoadToolHelperXml(xmlPath, "0", name);
        }
    }
}
