/*
 * Generates the next code number for an entity type from its Number rule set, a list of date,
 * increase and fixed-text segments joined by the connector string connstr. getExampleStr builds a
 * sample number for today and records each segment's length in splitLengths, which splite later
 * uses to cut strings back into segments. getNumberVal then scans every stored entity and keeps
 * the values whose segments fit the sample. It takes the largest increase value among them, and
 * GetFinalNum adds one to it. When a counter outgrows its width, BeyondMax widens the rule and
 * GetFinalNum saves the changed rule set.
 */
using Cost.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Cost.Utility;
using Cost.IDAL;
using System.Reflection;
using Cost.Factory;
using Cost.Enum;

namespace Cost.BsnsDAL
{
    public class CostNumber : ICostNumber
    {
        /// <summary>
        /// Set by getRegularValue when the rules contain an increase segment.
        /// </summary>
        private bool _hasincrease = false;
        /// <summary>
        /// Rule set and type name of the current call, kept so BeyondMax and GetFinalNum can change
        /// and save the rules.
        /// </summary>
        private Model.Number _nmb;
        private string _modelname;
        /// <summary>
        /// Set by BeyondMax when a rule was widened, and cleared after GetFinalNum saves the rules.
        /// </summary>
        private bool _isModefy = false;
        public string getNumberVal(Type type,string propertyname)
        {
            string modelname = type.FullName;
            _modelname = modelname;
            Hashtable examplehash = new Hashtable();
            Hashtable maxhash = new Hashtable();
            Number nmb = UtilityCostNumber.GetNumberModel(modelname);
            _nmb = nmb;
            string exampleValue = getExampleStr(nmb, examplehash);
            // With no increase segment there is nothing to count, so the sample (for example
            // today's date plus fixed text) is the result.
            if (!_hasincrease)
                return exampleValue;
            string connstr = nmb.connstr;
            string[] examples = splite(exampleValue);
            IActionTemplate actionTemplate = DBFactory.CreateAction();
            IList materiallist = actionTemplate.List(type);
            IEnumerator enumerator = materiallist.GetEnumerator();
            PropertyInfo propertyInfo = type.GetProperty(propertyname, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            while (enumerator.MoveNext())
            {
                object oval = propertyInfo.GetValue(enumerator.Current, null);
                if (oval == null||oval.ToString()=="")
                    continue;
                string objval = oval.ToString();
                // Values whose length differs from the sample cannot fit the segment layout and
                // are skipped before splite cuts them.
                if (objval.Length==exampleValue.Length)
                {
                    string[] objs = splite(objval);
                    bool iscompare = CompareNum(examples, objs, examplehash);
                    if (iscompare)
                        SetMaxNum(objs, examplehash, maxhash);
                }
            }
            // If no stored value matched, maxhash is empty and the sample, with the increase
            // segment at its starting value such as "001", is returned unchanged.
            string result= GetFinalNum(examples,connstr, maxhash);
            actionTemplate.closeSession();
            return result;
            
        }

        /// <summary>
        /// Positions count connectors as segments. With 3 rules and connstr "-", lastindex is 5:
        /// rules fall at positions 0, 2 and 4, connectors at 1 and 3, and none follows position 4.
        /// With an empty connstr the rules take positions 0, 1 and 2.
        /// </summary>
        private string getExampleStr(Number nmb,Hashtable segmentTypes)
        {
            StringBuilder sb = new StringBuilder();
            // Clearing first means each call rebuilds splitLengths for the current rule set.
            splitLengths.Clear();
            string connstr = nmb.connstr;
            IList<Regular> regulars = nmb.regulars;
            int position = 0;
            int lastindex = regulars.Count * 2 - 1;
            foreach (Regular regular in regulars)
            {
                string res = getRegularValue(regular,position,segmentTypes);
                sb.Append(res);
                splitLengths.Add(res.Length);
                if ((connstr!="")&&(position != lastindex-1))
                {
                    position++;
                    sb.Append(connstr);
                    splitLengths.Add(connstr.Length);
                    segmentTypes.Add(position, "connstr");
                }
                position++;
            }
            return sb.ToString();
        }

        private string getRegularValue(Regular rgl,int i,Hashtable segmentTypes)
        {
            string type = rgl.type;
            string val = rgl.value;
            switch (type)
            {
                case "date":
                    segmentTypes.Add(i, "date");
                    // The rule value is used as the date format string, so the segment is today's
                    // date in that format.
                    val = DateTime.Now.ToString(val);
                    break;
                case "increase":
                    segmentTypes.Add(i, "increase");
                    _hasincrease = true;
                    int l = val.Length;
                    // Width comes from the rule text. "000" becomes "001", and "005" stays "005".
                    int v = int.Parse(val);
                    if(v==0)
                        v=int.Parse(val)+1;
                    val = v.ToString("D"+l);
                    break;
                default:
                    segmentTypes.Add(i, "fixtext");
                    break;

            }
            return val;
        }

        private List<int> splitLengths = new List<int>();

        /// <summary>
        /// Besides matching lengths, increase segments must be digits (an optional leading minus
        /// allowed), and every other typed segment must equal the sample exactly. Because date
        /// segments must match, only numbers carrying today's date count toward the maximum.
        /// </summary>
        private bool CompareNum(string[] examples,string[] objs,Hashtable segmentTypes)
        {
            int exl = examples.Length;
            int objl = objs.Length;
            if (exl != objl)
                return false;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^([-]|[0-9])[0-9]*$");
            for (int i = 0; i < exl; i++)
            {
                string egstr = examples[i];
                string objstr = objs[i];
                if (egstr.Length != objstr.Length)
                    return false;
                if (segmentTypes.ContainsKey(i))
                {
                    string type = segmentTypes[i].ToString();
                    bool isOkey = false;
                    switch (type)
                    {

                        case "increase":
                            if ((egstr.Length == objstr.Length)&& (reg.IsMatch(objstr)))
                                isOkey = true;
                            break;
                        default:
                            if (egstr == objstr)
                                isOkey = true;
                            break;
                    }
                    if (!isOkey)
                        return false;
                }

            }
            return true;
        }

        
        //比较ID最大的值
        private void SetMaxNum(string[] objs, Hashtable segmentTypes,Hashtable maxhash)
        {
            int l = objs.Length;
            for (int i = 0; i < l; i++)
            {
                if ((segmentTypes.ContainsKey(i)) && (segmentTypes[i].ToString() == "increase"))
                {
                    int val = int.Parse(objs[i]);
                    if (maxhash.ContainsKey(i))
                    {
                        int sval = int.Parse(maxhash[i].ToString());
                        if (sval < val)
                            maxhash[i] = val;
                    }
                    else
                    {
                        maxhash[i] = val;
                    }
                }
            }
        }

        //获得最终数值
        private string GetFinalNum(string[] examples,string connstr, Hashtable maxhash)
        {
            
            // Each counter becomes max plus one, zero-padded to the sample width. For example,
            // width 3 with max 7 gives "008".
            foreach (int i in maxhash.Keys)
            {
                int len = examples[i].Length;
                int val = int.Parse(maxhash[i].ToString()) + 1;
                examples[i]=val.ToString("D"+len);
                BeyondMax(len,examples,i);
          }
            if (_isModefy)
            {
                UtilityCostNumber.SaveNumber(_nmb, _modelname);
                _isModefy = false;
            }
            // Connectors are already segments in examples, so joining the segments without a
            // separator gives the full number.
            int count =examples.Length;
            StringBuilder sb = new StringBuilder();
            for(int i=0;i<count;i++)
            {
                sb.Append(examples[i]);
            }
            return sb.ToString();
        }
        //超过了
        private void BeyondMax(int len,string[] examples,int position)
        {
            string value = examples[position];
            if(value.Length>len)
            {
                //先查看 分割的长度
                IList<Regular> regulars = _nmb.regulars;
                //有连接符
                int c = 1;
                int index = position;
                // When connectors are present, splitLengths holds more entries than regulars. The
                // segment position is then mapped to a rule index: position 4 gives 4 - 2 = 2.
                if (regulars.Count != splitLengths.Count)
                {
                    c = 2;
                    index = position - position / c;
                }
                Regular rgl = regulars[index];
                // Rule "000" with "1000" becomes "001000". This widens the counter for later
                // numbers and is saved by GetFinalNum through _isModefy.
                rgl.value = "00"+value;
                examples[position] = rgl.value;
                _isModefy = true;
            }
        }

        /// <summary>
        /// Relies on splitLengths from the latest getExampleStr call. The value must be at least as
        /// long as all segments together, or Substring throws.
        /// </summary>
        private string[] splite(string value)
        {
            string[] data = new string[splitLengths.Count];
            int l = 0;
            int Pos = 0;
            foreach(int single in splitLengths)
            {
                data[l] = value.Substring(Pos,single);
                Pos += single;
                l++;
            }
            return data;
        }

       /// <summary>
       /// Returns the number after a given one, using the same segment layout. The input's increase
       /// segments go into maxhash as they are, and GetFinalNum adds one, so "…-007" yields
       /// "…-008".
       /// </summary>
       public string NumberGrow(Type type, string number)
       {
           string modelname = type.FullName;
           Hashtable examplehash = new Hashtable();
           Hashtable maxhash = new Hashtable();
           Number nmb = UtilityCostNumber.GetNumberModel(modelname);
           _nmb = nmb; _modelname = modelname;
           string exampleValue = getExampleStr(nmb, examplehash);
           string[] objs = splite(number);
           int l = objs.Length;
           for (int i = 0; i < l; i++)
           {
               if ((examplehash.ContainsKey(i)) && (examplehash[i].ToString() == "increase"))
               {
                   int val = int.Parse(objs[i]);
                   maxhash.Add(i, val++);
               }
           }

           return GetFinalNum(objs,nmb.connstr, maxhash);
       }


       public string sVersion
       {
           get
           {
               ISqliteTemplate sqliteTemplate = DBFactory.CreateSqliteTemplate();
               string sql = "select * from Version";
               // Returns the first requested column of the first row from the Version table on the
               // Data connection, or an empty string when there are no rows.
               IList<string[]> result = sqliteTemplate.SqlReaderGetString(sql, ConnEnum.Data, 1);
               if (result == null || result.Count < 1)
                   return "";
               return result[0][0];

           }
       }
    }

}
