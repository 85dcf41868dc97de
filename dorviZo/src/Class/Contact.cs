/*
 * Persisted contact person with code, name, phone numbers and mail, pointing back to the Client
 * that owns it, whose LstContact collection MappingClient loads.
 */
using System;

namespace _dorviZo.Class
{
    public class Contact
    {
        public virtual int Id { get; set; }

        public virtual String Code { get; set; }
        public virtual String Name { get; set; }

        public virtual String Phone { get; set; }

        public virtual String PortablePhone { get; set; }

        public virtual String Mail { get; set; }

        public virtual Client Client { get; set; }
    }
}
