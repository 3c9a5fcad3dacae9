/*
 * Adds subcontractor money figures to ItemViewStat. For one ExtenMaster, getMoney sums its
 * documents less their charges and adds payments from Singlepaymentlist that match by spy_fkid.
 * The list must be assigned before getMoney is called with a non-null record.
 */
using System.Collections.Generic;
using System.Collections;
using Cost.Model;
using Cost.Enum;
using Cost.IDAL;
using Cost.Model.FinanceFctn;
using SourceGrid.Cells.Controllers;

namespace Cost.ExtenFrm
{
    public class ItemView : Cost.Model.ItemViewStat
    {
        /// <summary>
        /// Payment records assigned by the form; each item is read as a Singlepayment.
        /// </summary>
        private System.Collections.IList _singlepaymentlist;

        public System.Collections.IList Singlepaymentlist
        {
            get { return _singlepaymentlist; }
            set { _singlepaymentlist = value; }
        }

        /// <summary>
        /// Returns [payable, paid, unpaid], or all zeros for a null record.
        /// </summary>
        public decimal[] getMoney(Cost.Model.ExtenFctn.ExtenMaster emst)
        {
            decimal[] money = new decimal[3];
            if (emst == null)
            {
                money[0] = decimal.Parse("0");
                money[1] = decimal.Parse("0");
                money[2] = decimal.Parse("0");
                return money;
            }
            System.Collections.IList etdcs = emst.ExtenDocuments;            
            if (etdcs.Count > 0)
            {
                decimal etdoc_money, etdoc_levpay, etcharge;
                foreach (Cost.Model.ExtenFctn.ExtenDocument etdoc in etdcs)
                {
                    etdoc_money = etdoc.etdoc_money;
                    etdoc_levpay = etdoc.etdoc_levpay;
                    // A document's charges reduce both its payable and its unpaid amount.
                    etcharge = getEtcharge(etdoc.ExtenCharges);
                    money[0] += etdoc_money - etcharge;
                    money[1] += etdoc.etdoc_alreadypay;
                    money[2] += etdoc_levpay - etcharge;
                }
                // Payments are counted once per subcontractor, after all documents, adding to paid
                // and subtracting from unpaid.
                decimal paid = getSinglepayment(emst);
                money[1] += paid;
                money[2] -= paid;
                return money;
            }
            // With no documents, payable is 0 and unpaid is the negated payment total: 300 paid
            // gives [0, 300, -300].
            money[0] = decimal.Parse("0");
            money[1] = getSinglepayment(emst);
            money[2] = -money[1];
            return money;
        }

        private decimal getSinglepayment(Cost.Model.ExtenFctn.ExtenMaster emst)  
        {
            if (emst == null)
            {                
                return decimal.Parse("0");
             }
            decimal etmst_alreadypay = new decimal(0);
            foreach (Singlepayment py in _singlepaymentlist)
            {
                // Only payments whose spy_fkid equals the subcontractor's etmst_id count.
                if (py.spy_fkid == emst.etmst_id)
                {
                    etmst_alreadypay += py.spy_money;
                }
            }
            return etmst_alreadypay;
        }
        private decimal getEtcharge(System.Collections.IList etcgs)
        {
            // A null or empty charge list gives 0.
            if (etcgs == null)
            {
                return decimal.Parse("0");
            }
            if (etcgs.Count > 0)
            {
                decimal charges = new decimal(0);
                foreach (Cost.Model.ExtenFctn.ExtenCharge etcg in etcgs)
                {
                    charges += etcg.etcng_money;
                }
                return charges;
            }            
            return decimal.Parse("0");
        }
        
    }
    
}
