/*
 * Works out material stock quantities from the child record lists of a material or a storage.
 * MaterialStorageSons rows add to a quantity, while return, library and broken rows subtract from
 * it. Getstoragecount nets one material within one storage id. pjmaterialstat totals count and
 * money per material id from storage and return lists. getlist walks a list of Storage objects and
 * uses SetHashttable to build a storage-by-material quantity table, plus lookup tables of the
 * storages and materials it meets. Every Hashtable is supplied by the caller and filled in place.
 */
using System.Collections.Generic;
using Cost.Model;
using Cost.IDAL;
using System.Windows.Forms;
using SourceGrid;
using System.Collections;
using Cost.Model.MaterialFctn;

namespace Cost.MaterialFrm
{
    public class ItemView:ItemViewStat
    {
        /// <summary>
        /// 获取指定仓库的物料数量
        /// </summary>
        /// <param name="mtr"></param>
        /// <returns></returns>
        public decimal Getstoragecount(Material mtr, int storageid) 
        {
            // A null material yields zero instead of failing on its child lists.
            if (mtr == null) { return decimal.Parse("0"); }
            decimal count = new decimal(0);

            // Rows with a null Storage or a different storage_id are skipped in all four loops.
            // Example: storage rows 10 and 5, return 3, library 4 and broken 1 for the same
            // storage give 10+5-3-4-1 = 7. Nothing stops the result going negative.
            IList list = mtr.MaterialStorageSons;
            foreach (MaterialStorageSon m in list)
            {
                if (m.Storage != null)
                {
                    if (m.Storage.storage_id == storageid)
                    {
                        count = count + m.mtrsgson_count;
                    }
                }
            }
            // Returns, library and broken rows reduce the stock, so their counts are subtracted.
            list = mtr.MaterialReturnSons;
            foreach (MaterialReturnSon s in list)
            {
                if (s.Storage != null)
                {
                    if (s.Storage.storage_id == storageid)
                    {
                        count = count - s.mtrrtson_count;
                    }

                }

            }
            list = mtr.MaterialLibrarySons;
            foreach (MaterialLibrarySon s in list)
            {
                if (s.Storage != null)
                {
                    if (s.Storage.storage_id == storageid)
                    {
                        count = count - s.mtrlbrson_count;
                    }

                }

            }

            list = mtr.MaterialBrokenSons;
            foreach (MaterialBrokenSon s in list)
            {
                if (s.Storage != null)
                {
                    if (s.Storage.storage_id == storageid)
                    {
                        count = count - s.mtrbrkson_count;
                    }

                }

            }

            return count;

        }

        /// <summary>
        /// 统计物料量
        /// </summary>
        /// <param name="MaterialStorageSonList"></param>
        /// <param name="MaterialReturnSonList"></param>
        /// <param name="retvalhash"></param>
        public void pjmaterialstat( System.Collections.IList MaterialStorageSonList, System.Collections.IList MaterialReturnSonList,
           System.Collections.Hashtable retvalhash, System.Collections.Hashtable wkhash)
        {


            // Both tables are cleared first, so the result reflects only the two lists passed in.
            retvalhash.Clear();
            wkhash.Clear();
            foreach (MaterialStorageSon m in MaterialStorageSonList)
            {

                // retvalhash maps material_id to a decimal[2] holding count in slot 0 and money in
                // slot 1. The array is updated in place, so no re-Add is needed.
                int key = m.Material.material_id;
                if (retvalhash.ContainsKey(key))
                {
                    decimal[] val = retvalhash[key] as decimal[];
                    val[0] = val[0] + m.mtrsgson_count;
                    val[1] = val[1] + m.mtrsgson_money;


                }
                else
                {
                    decimal[] val = new decimal[2];
                    val[0] = m.mtrsgson_count;
                    val[1] = m.mtrsgson_money;
                    retvalhash.Add(key, val);

                    // wkhash gets an entry only when an id is first seen, so its keys always match
                    // retvalhash and it keeps the first Material object for each id.
                    wkhash.Add(key, m.Material);

                }

            }
            // Returns are processed after storage rows, so a return usually subtracts from an
            // existing entry.
            foreach (MaterialReturnSon m in MaterialReturnSonList)
            {

                int key = m.Material.material_id;
                if (retvalhash.ContainsKey(key))
                {
                    decimal[] val = retvalhash[key] as decimal[];
                    val[0] = val[0] - m.mtrrtson_count;
                    val[1] = val[1] - m.mtrrtson_money;

                }
                else
                {
                    // A return with no matching storage row starts a negative entry. Example:
                    // count 2 and money 30 give [-2, -30].
                    decimal[] val = new decimal[2];
                    val[0] = m.mtrrtson_count * new decimal(-1);
                    val[1] = m.mtrrtson_money * new decimal(-1);
                    retvalhash.Add(key, val);
                    wkhash.Add(key, m.Material);

                }

            }
        }

        /// <summary>
        /// 获取各仓库的库存
        /// </summary>
        /// <param name="objlist"></param>
        public void getlist(IList objlist, Hashtable mixturehash, Hashtable mtrhash, Hashtable storagehash)
        {
            // Each storage contributes its own child lists. Storage rows add, and the other three
            // kinds are passed to SetHashttable as negated counts.
            foreach (Storage stg in objlist)
            {
                IList list = stg.MaterialStorageSons;
                if (list.Count > 0)
                {
                    foreach (MaterialStorageSon sn in list)
                    {
                        // Only rows whose Storage id equals the storage being walked are counted.
                        if (sn.Storage.storage_id == stg.storage_id)
                        {
                            Material mtr = sn.Material;
                            SetHashttable(storagehash, mtrhash, mixturehash, mtr, stg, sn.mtrsgson_count);
                        }

                    }


                }
                list = stg.MaterialReturnSons;
                if (list.Count > 0)
                {
                    foreach (MaterialReturnSon rn in list)
                    {
                        if (rn.Storage.storage_id == stg.storage_id)
                        {
                            Material mtr = rn.Material;
                            // Multiplying by -1 turns the return count into a deduction before it
                            // is accumulated.
                            SetHashttable(storagehash, mtrhash, mixturehash, mtr, stg, rn.mtrrtson_count * new decimal(-1));
                        }

                    }


                }
                list = stg.MaterialLibrarySons;
                if (list.Count > 0)
                {
                    foreach (MaterialLibrarySon ln in list)
                    {
                        if (ln.Storage.storage_id == stg.storage_id)
                        {
                            Material mtr = ln.Material;
                            SetHashttable(storagehash, mtrhash, mixturehash, mtr, stg, ln.mtrlbrson_count * new decimal(-1));
                        }

                    }


                }
                list = stg.MaterialBrokenSons;
                if (list.Count > 0)
                {
                    foreach (MaterialBrokenSon bn in list)
                    {
                        if (bn.Storage.storage_id == stg.storage_id)
                        {
                            Material mtr = bn.Material;
                            SetHashttable(storagehash, mtrhash, mixturehash, mtr, stg, bn.mtrbrkson_count * new decimal(-1));
                        }

                    }


                }
         

            }


        }


        /// <summary>
        /// mixturehash maps storage_id to an inner Hashtable of material_id to a decimal[1] running
        /// quantity. storagehash and mtrhash keep the first object added for each id. Example: for
        /// storage 3 and material 8, rows of +10 and -4 leave mixturehash[3][8][0] at 6.
        /// </summary>
        private void SetHashttable(Hashtable storagehash, Hashtable mtrhash, Hashtable mixturehash,
            Material mtr, Storage stg, decimal count)
        {
            if (!storagehash.ContainsKey(stg.storage_id))
            {
                storagehash.Add(stg.storage_id, stg);
            }
            if (!mtrhash.ContainsKey(mtr.material_id))
            {
                mtrhash.Add(mtr.material_id, mtr);
            }
            if (mixturehash.ContainsKey(stg.storage_id))
            {
                Hashtable mtrstc = mixturehash[stg.storage_id] as Hashtable;
                if (mtrstc.ContainsKey(mtr.material_id))
                {
                    decimal[] val = mtrstc[mtr.material_id] as decimal[];
                    // The existing array is changed in place, so the inner table needs no re-Add.
                    val[0] = val[0] + count;
                }
                else
                {
                    decimal[] mtval = new decimal[1];
                    // A new decimal array starts at zero, so adding count simply sets the first
                    // value.
                    mtval[0] = mtval[0] + count;
                    mtrstc.Add(mtr.material_id, mtval);

                }


            }
            else
            {

                decimal[] mtval = new decimal[1];
                mtval[0] = mtval[0] + count;
                Hashtable mtrstc = new Hashtable();
                mtrstc.Add(mtr.material_id, mtval);
                mixturehash.Add(stg.storage_id, mtrstc);
            }

        }

        /// <summary>
        /// Groups objects by their ToString text. Each group is a Hashtable keyed by the id as a
        /// string. A repeated id within the same group is ignored, so the first object stays.
        /// </summary>
        public override void AddTypeHash(int id, object obj, Hashtable typehash)
        {
            string key = obj.ToString();
            if (typehash.ContainsKey(key))
            {
                Hashtable value = typehash[key] as Hashtable;
                if (!value.ContainsKey(id.ToString()))
                {
                    value.Add(id.ToString(), obj);

                }
            }
            else
            {
                Hashtable value = new Hashtable();
                value.Add(id.ToString(), obj);
                typehash.Add(key, value);

            }
        }
    }
}
