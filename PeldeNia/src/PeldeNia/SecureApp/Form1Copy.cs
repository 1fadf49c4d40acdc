/*
 * Shows a registration dialog with six text boxes, prefilled from the registry values under
 * regPath. Its Registrera button asks the licence server for a product key. When the server issues
 * one, the details, key, product, registration date and licence days are written back to the
 * registry. They are also written into the .sys file through RegisterBL.
 */
using ELdirektUI;
using Microsoft.Win32;
using PeldeNia;
using PeldeNia.Class;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecureApp
{
    /// <summary>
    /// Registration of the licence: the customer's details and serial key are sent to the licence
    /// server, which issues the product key (stored as Password). password is the product key
    /// stored so far; regPath the settings key under HKEY_CURRENT_USER.
    /// </summary>
    public class Form1Copy : Form
    {
        private readonly string regPath;
        private readonly TextBox[] boxes;
        /// <summary>
        /// names and captions are parallel arrays, and boxes[i] matches them. So in Register,
        /// indexes 0 to 5 mean company, name, e-mail, phone, address and serial key.
        /// </summary>
        private static readonly string[] names = { "CompanyName", "UserName", "Email", "Phone", "Address", "SerialKey" };
        private static readonly string[] captions = { "Företag", "Namn", "E-post", "Telefon", "Adress", "Serienummer" };

        public Form1Copy(string password, string regPath)
        {
            this.regPath = regPath;
            Text = Vars.vvsdirektVersion + " Registrering";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(420, 300);
            boxes = new TextBox[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 30), Width = 100 });
                // Each row sits 30 pixels lower; for example, row 2 (E-post) has its box at y 72
                // and its label at y 75.
                boxes[i] = new TextBox { Location = new Point(120, 12 + i * 30), Width = 285, Text = RFunct.ReadValue(Registry.CurrentUser, regPath, names[i]) ?? string.Empty };
                Controls.Add(boxes[i]);
            }
            // The licence counts as registered only when a product key was passed in and
            // Registered reads "true" in any letter case; the Registrera button then starts
            // disabled.
            bool registered = !string.IsNullOrEmpty(password) && (RFunct.ReadValue(Registry.CurrentUser, regPath, "Registered") ?? "").ToLower() == "true";
            Label status = new Label { Location = new Point(12, 200), Width = 396, Text = registered ? Vars.vvscaption + " är registrerad." : Vars.vvscaption + " är inte registrerad." };
            Button register = new Button { Text = "Registrera", Location = new Point(214, 260), Width = 90, Enabled = !registered };
            register.Click += (s, e) => Register(status);
            Button close = new Button { Text = "Stäng", Location = new Point(314, 260), Width = 90, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { status, register, close });
            CancelButton = close;
        }

        private void Register(Label status)
        {
            GetLicenseBL gb = new GetLicenseBL();
            // Without a network or a reachable server, the notice is shown without the offline
            // hint, and nothing is written.
            if (!gb.IsNetworkAvailable() || !gb.IsAddressAvailable())
            {
                new frmIsAddress().ShowDialog();
                return;
            }
            string serial = boxes[5].Text.Trim();
            BrandLicense brand = new BrandLicense();
            gb.GetAuthCode(boxes[0].Text, boxes[2].Text, boxes[3].Text, boxes[4].Text, Vars.InstalledProductName, boxes[1].Text, brand.GetHardDiskSerial(), serial, brand.GetMACAddress(), Vars.DisplayVersion);
            // An empty ProductKey means the server refused the registration, so the registry and
            // the .sys file stay untouched.
            if (string.IsNullOrEmpty(gb.ProductKey))
            {
                status.Text = "Licensservern godkände inte registreringen.";
                return;
            }
            gb.SaveAuthCode(boxes[0].Text, boxes[2].Text, boxes[3].Text, boxes[4].Text, Vars.InstalledProductName, boxes[1].Text, brand.GetHardDiskSerial(), serial, brand.GetMACAddress(), gb.ProductKey, Vars.DisplayVersion);
            // The registry gets the trimmed text. The .sys copy below takes the untrimmed box text
            // for every field except the serial.
            for (int i = 0; i < names.Length; i++)
                RFunct.WriteValue(Registry.CurrentUser, regPath, names[i], boxes[i].Text.Trim());
            // Secure.dayDifPutPresent_3year decrypts RegisteredDate with the same password and
            // reads it as dd-MM-yyyy.
            string regdate = GblVal.Encrypt(gb.getminregdate(serial));
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Password", gb.ProductKey);
            RFunct.WriteValue(Registry.CurrentUser, regPath, "Registered", "true");
            RFunct.WriteValue(Registry.CurrentUser, regPath, "CADProgram", Vars.InstalledProductName);
            RFunct.WriteValue(Registry.CurrentUser, regPath, "RegisteredDate", regdate);
            RFunct.WriteValue(Registry.CurrentUser, regPath, "TotalDays", gb.gettotaldays(serial));
            // This starts from the registration already loaded from the .sys file when there is
            // one, so fields not set here, such as Install, Use and BackDate, are kept. Otherwise
            // it starts from a new registration.
            IxdeRoRegistry reg = GblVal.IxdeRoReg ?? new IxdeRoRegistry();
            reg.CompanyName = boxes[0].Text; reg.UserName = boxes[1].Text; reg.Email = boxes[2].Text;
            reg.Phone = boxes[3].Text; reg.Address = boxes[4].Text; reg.SerialKey = serial;
            reg.Password = gb.ProductKey; reg.Registered = "true"; reg.CADProgram = Vars.InstalledProductName;
            reg.RegisteredDate = regdate; reg.TotalDays = gb.gettotaldays(serial);
            // The file at GblVal.AppPath is replaced whole with this registration.
            new RegisterBL().Serialise(GblVal.AppPath + "\\" + GblVal.eldirektfilename + ".sys", reg);
            status.Text = Vars.vvscaption + " är registrerad.";
        }
    }
}
