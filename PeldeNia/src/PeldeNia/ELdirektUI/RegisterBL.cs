/*
 * Writes and reads the .sys registration file as XML through XmlSerializer, and reading puts the
 * result in the shared GblVal.IxdeRoReg. Every Serialise form builds or takes an IxdeRoRegistry
 * and hands it to SerialiseObject, which replaces the whole file. DeSerialise throws on a missing
 * or unreadable file, while DeSerialise1 leaves IxdeRoReg null instead.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ELdirektUI
{
    /// <summary>Writes and reads the .sys registration file (an IxdeRoRegistry).</summary>
    public class RegisterBL
    {
        public static void SerialiseObject<T>(T obj, string path)
        {
            // FileMode.Create truncates an existing file, so any field left null on obj is dropped
            // from the file rather than kept from the earlier contents.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(fs, obj);
            }
        }

        /// <summary>Reads the file into GblVal.IxdeRoReg; a missing or unreadable file throws.</summary>
        public void DeSerialise(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                GblVal.IxdeRoReg = (IxdeRoRegistry)new XmlSerializer(typeof(IxdeRoRegistry)).Deserialize(fs);
            }
        }

        /// <summary>Reads the file into GblVal.IxdeRoReg, which is null when the file is missing or unreadable.</summary>
        public void DeSerialise1(string path)
        {
            GblVal.IxdeRoReg = GblVal.DeserialiseObject<IxdeRoRegistry>(path);
        }

        /// <summary>A new, unregistered 30-day trial that starts at the (encrypted) install date.</summary>
        public void Serialise(string path, string install)
        {
            // BackDate is passed as null, so XmlSerializer leaves it out of the file.
            Serialise(path, install, null);
        }

        public void Serialise(string path, string install, string backDate)
        {
            IxdeRoRegistry reg = new IxdeRoRegistry();
            reg.Install = install;
            // Use starts equal to Install, so the first recorded last use is the install date.
            reg.Use = install;
            reg.BackDate = backDate;
            reg.Registered = "false";
            reg.TotalTrialDays = "30";
            // The account is recorded as domain and user joined by a backslash; for example,
            // domain D and user U give D\U.
            reg.WindowsUserName = Environment.UserDomainName + @"\" + Environment.UserName;
            SerialiseObject(reg, path);
        }

        public void Serialise(string path, IxdeRoRegistry reg)
        {
            SerialiseObject(reg, path);
        }

        /// <summary>
        /// TotalTrialDays and BackDate handling differ from the trial form: TotalTrialDays is not a
        /// parameter here, so it is not written at all.
        /// </summary>
        public void Serialise1(string path, string Address, string BackDate, string CADProgram, string CompanyName, string DaysLeft, string Email, string Install, string Password, string Phone, string Registered, string SerialKey, string Use, string UserName, string RegisteredDate, string TotalDays, string Expired)
        {
            IxdeRoRegistry reg = new IxdeRoRegistry();
            reg.Address = Address;
            reg.BackDate = BackDate;
            reg.CADProgram = CADProgram;
            reg.CompanyName = CompanyName;
            reg.DaysLeft = DaysLeft;
            reg.Email = Email;
            reg.Install = Install;
            reg.Password = Password;
            reg.Phone = Phone;
            reg.Registered = Registered;
            reg.SerialKey = SerialKey;
            reg.Use = Use;
            reg.UserName = UserName;
            reg.RegisteredDate = RegisteredDate;
            reg.TotalDays = TotalDays;
            reg.Expired = Expired;
            reg.WindowsUserName = Environment.UserDomainName + @"\" + Environment.UserName;
            SerialiseObject(reg, path);
        }
    }
}
