/*
 * Sums a machine's rental quantity and money across its rental detail rows, and groups parent
 * rental records into a two-level hashtable keyed first by the record's ToString text and then by
 * its id, for MachineStat's grids.
 */
using System.Collections.Generic;
using Cost.Model.MachineFctn;
using Cost.BLL.frm;
using Cost.Model;
using System.Collections;

namespace Cost.MachineFrm
{
    /// <summary>
    /// 机械设备租赁统计
    /// </summary>
    public class ItemView : ItemViewStat
    {
        /// <summary>
        /// 获取租赁数量和金额
        /// </summary>
        /// <param name="mitem"></param>
        /// <returns></returns>
        public decimal[] getAll(Machine mitem)
        {
            decimal[] values = new decimal[2];
            // A null machine gives {0, 0} instead of throwing.
            if (mitem == null)
            {
                values[0] = decimal.Parse("0");
                values[1] = decimal.Parse("0");
                return values;
            }
            IList sonlist = mitem.BrowMachineSons;
            if (sonlist.Count > 0)
            {
                // Each detail adds its count into slot 0 and its money into slot 1; e.g. rows of 3
                // at 150 and 2 at 100 give {5, 250}.
                foreach (BrowMachineSon bitem in sonlist)
                {
                    values[0] += bitem.bwmcns_count;//数量
                    values[1] += bitem.bwmcns_money;//金额
                }
                return values;
            }
            else
            {
                values[0] = decimal.Parse("0");
                values[1] = decimal.Parse("0");
                return values;
            }
        }

        /// <summary>
        /// 设备录入类型哈希表--父表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="obj"></param>
        /// <param name="typehash"></param>
        public override void AddTypeHash(int id, object obj, Hashtable typehash)
        {
            string typestr = obj.ToString();
            // Records with the same ToString text share one inner table; an id already present is
            // skipped, so the first object stored for an id is kept.
            if (typehash.ContainsKey(typestr))
            {
                Hashtable hash = typehash[typestr] as Hashtable;
                if (!hash.ContainsKey(id.ToString()))
                {
                    hash.Add(id.ToString(), obj);
                }
            }
            else
            {
                // The first record for new text creates the inner table and registers it in the
                // outer one.
                Hashtable hash = new Hashtable();
                hash.Add(id.ToString(), obj);
                typehash.Add(typestr, hash);
            }
        }  

    }
}
