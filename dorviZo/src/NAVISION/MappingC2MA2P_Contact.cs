/*
 * Reads contact records from the NAVEntities Entity Framework context. It returns all contacts,
 * contacts of one Type, or contacts joined to C2MA2P_Contact_Business_Relation rows with a given
 * Business_Relation_Code. One contact can have several relation rows, so the join methods keep
 * each contact once by checking the result list before adding it. Each method creates its own
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Contact

    {
        public static List<C2MA2P_Contact> getLstAllContactSociete()
        {
            List<C2MA2P_Contact> lstContact = new List<C2MA2P_Contact>();
            var nav = new NAVEntities();
            var contacts = from c in nav.C2MA2P_Contact
                           join cm in nav.C2MA2P_Contact_Business_Relation on c.No_ equals cm.Contact_No_ 
                           where c.Type==0 && cm.Business_Relation_Code=="CLIENT"
                           select new { C2MA2P_Contact = c, C2MA2P_Contact_Business_Relation = cm };

            // Distinct acts on the contact/relation pair, so a contact with two CLIENT relations
            // still arrives twice. Within one context the same row becomes the same tracked
            // object, which lets Contains find and skip the repeat.
            foreach (var item in contacts.Distinct())
            {
                if (!lstContact.Contains(item.C2MA2P_Contact))
                {
                    lstContact.Add(item.C2MA2P_Contact);
                }

            }

            return lstContact;
        }

        public static List<C2MA2P_Contact> getLstAllContactPersonne()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Contact.Where(c => c.Type == 1).ToList();
        }

        public static List<C2MA2P_Contact> getLstContact()
        {
            List<C2MA2P_Contact> lstContact = new List<C2MA2P_Contact>();
            var nav = new NAVEntities();
            // Same pattern without the Type filter, accepting CLIENT or PROSPECT relations, so a
            // contact holding both is still kept once.
            var contacts = from c in nav.C2MA2P_Contact
                           join cm in nav.C2MA2P_Contact_Business_Relation on c.No_ equals cm.Contact_No_
                           where cm.Business_Relation_Code == "CLIENT" || cm.Business_Relation_Code == "PROSPECT"
                           select new { C2MA2P_Contact = c, C2MA2P_Contact_Business_Relation = cm };

            foreach (var item in contacts.Distinct())
            {
                if (!lstContact.Contains(item.C2MA2P_Contact))
                {
                    lstContact.Add(item.C2MA2P_Contact);
                }
            }
            return lstContact;
        }

        public static List<C2MA2P_Contact> getLstAllContact()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Contact.ToList();
        }

        public static int getCountContactMAJ()
        {
            var nav = new NAVEntities();
            // Counts distinct contact/relation pairs with Is_Sales_Contact equal to 1, so a
            // contact with two such relations counts twice; the count runs in the database.
            return (from c in nav.C2MA2P_Contact
                           join cm in nav.C2MA2P_Contact_Business_Relation on c.No_ equals cm.Contact_No_
                           where cm.Is_Sales_Contact == 1
                           select new { C2MA2P_Contact = c, C2MA2P_Contact_Business_Relation = cm }).Distinct().Count();
        }
    }


}
