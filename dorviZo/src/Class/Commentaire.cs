/*
 * Plain record of a comment: text, date, channel, client and internal contacts, linked to a
 * document number and a Guid, with every member virtual.
 */
using System;

namespace _dorviZo.Class
{
    public class Commentaire
    {
        public virtual int Id { get; set; }

        public virtual Guid GUID { get; set; }

        public virtual String NoDocument { get; set; }

        public virtual String Text { get; set; }

        public virtual DateTime Date { get; set; }

        public virtual String CanalCom { get; set; }

        public virtual String ContactClient { get; set; }

        public virtual String ContactInterne { get; set; }

    }
}
