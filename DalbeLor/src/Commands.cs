/*
 * Tags newly drawn lines and polylines with extended data, and exposes palette and geometry
 * helpers to LISP in an IntelliCAD plug-in. Initialize and DocumentManager_DocumentCreated attach
 * the same document and database handlers. While the USERS5 system variable is nonzero,
 * acDB_ObjectAppended gathers appended Line and Polyline objects into the shared ht table. When a
 * LINE or PLINE command ends or is cancelled, AttachXData writes three "ELCable" strings per
 * gathered entity through AddXdata, then clears ht and USERS5. The static palettes are built
 * lazily by ViewType(bool) and filled by the addLadderSize functions; the remaining LISP functions
 * read vertices, offset a polyline or convert a point, all against the active document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using Color = Teigha.Colors.Color;


namespace DalbeLor
{
    /// <summary>
    /// Implements IExtensionApplication, so the host calls Initialize when it loads the assembly
    /// and Terminate when it unloads it; everything else runs through events, the C2D command and
    /// LISP functions.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Editor used for error output. It is reassigned by Initialize, by every DocumentCreated
        /// event and by every acDB_ObjectAppended call, so it follows the most recently touched
        /// document rather than a fixed one.
        /// </summary>
        private Editor ed;
        /// <summary>
        /// Pending entities keyed by ObjectId, filled by acDB_ObjectAppended and drained by
        /// AttachXData. Keying by id means an object appended twice is stored only once.
        /// </summary>
        Hashtable ht = new Hashtable();
        /// <summary>
        /// This flag and add_inprogress are raised at the start of AttachXData and lowered when it
        /// finishes, on both the normal and the exception path.
        /// </summary>
        bool modification_inprogress;
        bool add_inprogress;
        /// <summary>
        /// Holds the FirstLine of the most recent LispWillStart event; Initialize clears it to an
        /// empty string.
        /// </summary>
        private string currentLispFirstLine;

        /// <summary>
        /// Static, so every instance shares one ladder palette and one ranna palette;
        /// ViewType(bool) creates them and the finalizer disposes them.
        /// </summary>
        public static TypeViewerFormStege LadderPalette;
        public static TypeViewerFormRanna RannaPalette;


        /// <summary>
        /// Builds the palette set and makes it visible as soon as the instance is created.
        /// </summary>
        public Commands()
        {
            ViewType(true);
        }



        /// <summary>
        /// Disposes each shared palette that exists and sets its static field to null.
        /// </summary>
        ~Commands()
        {
            if (Commands.LadderPalette != null)
            {
                Commands.LadderPalette.Dispose();
                Commands.LadderPalette = null;
            }
            if (Commands.RannaPalette != null)
            {
                Commands.RannaPalette.Dispose();
                Commands.RannaPalette = null;
            }

        }

        /// <summary>
        /// Reads configPath from the config file belonging to ixderoelui.dll in this assembly's
        /// folder. The key must exist, or Initialize throws.
        /// </summary>
        public void Initialize()
        {
            // Only the directory of the executing assembly is used, to locate the config file
            // beside it.
            FileInfo currentDirectory = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Mapping the file explicitly makes settings come from that file beside the assembly,
            // not from the host executable's own config.
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(currentDirectory.Directory.FullName, "IxdeRoELUI.dll.config") }, ConfigurationUserLevel.None);

            // get the current path from the ixderoelui.dll.config
            iutility.GblVal.AppPath = config.AppSettings.Settings["configPath"].Value;

            // Built on AppPath, so AppPath must be assigned first.
            GblVal.configFilename = iutility.GblVal.AppPath + "\\caddirektelui.config";

            currentLispFirstLine = string.Empty;
            // These subscriptions cover only the document that is active at load time; documents
            // opened later are wired in DocumentManager_DocumentCreated.
            IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LispWillStart +=
                                                                    new LispWillStartEventHandler(MdiActiveDocument_LispWillStart);
            IntelliCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated +=
                                    new DocumentCollectionEventHandler(DocumentManager_DocumentCreated);

            ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            // Every object appended to this database passes through acDB_ObjectAppended, which
            // decides by USERS5 whether to collect it.
            database.ObjectAppended += acDB_ObjectAppended;
            IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.CommandEnded += Document_CommandEnded;
            IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.CommandCancelled += Document_CommandCancelled;


            // Both 2D size lists start empty here; init is what fills them from components.xml.
            GblVal.listsizes2d = new List<ComponentItem>();
            GblVal.listsizesranna2d = new List<ComponentItem>();

            // Keeps any component list already loaded and only guarantees that Globalcomponents
            // and its Components list are non-null.
            if (GblVal.Globalcomponents == null)
            {
                GblVal.Globalcomponents = new Component3DList();
            }
            if (GblVal.Globalcomponents.Components == null)
            {
                GblVal.Globalcomponents.Components = new List<Component3D>();
            }
        }

        /// <summary>
        /// Loads components.xml from AppPath and rebuilds the 2D size lists. The config path is
        /// this assembly's path with eiutility.dll replaced by ixderoelui.dll; when the name does
        /// not contain eiutility.dll the path is unchanged, and OpenExeConfiguration reads that
        /// path plus ".config".
        /// </summary>
        void init()
        {
            FileInfo currentDirectory = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(currentDirectory.FullName.Replace("eiutility.dll", "ixderoelui.dll"));

            // get the current path from the ixderoelui.dll.config
            iutility.GblVal.AppPath = config.AppSettings.Settings["configPath"].Value;

            GblVal.listsizes2d = new List<ComponentItem>();
            GblVal.listsizesranna2d = new List<ComponentItem>();

            // Whatever DeserialiseObject returns is normalised below, so the loop always sees a
            // non-null Components list.
            GblVal.Globalcomponents = GblVal.DeserialiseObject<Component3DList>(iutility.GblVal.AppPath + "\\components.xml");
            if (GblVal.Globalcomponents == null)
            {
                GblVal.Globalcomponents = new Component3DList();
            }
            if (GblVal.Globalcomponents.Components == null)
            {
                GblVal.Globalcomponents.Components = new List<Component3D>();
            }

            // For each 2D component of type stege or ranna, the matching list is replaced, not
            // extended, so when several match, the last one wins. Example: two stege 2d components
            // with lists {A,B} and then {C} leave listsizes2d as {C}.
            foreach (Component3D component in GblVal.Globalcomponents.Components)
            {
                // Null entries in the deserialised list are skipped.
                if (component == null)
                    continue;
                if (component.ComponentType == "stege")
                {
                    if (component.Drawmode == "2d")
                    {
                        // Each size string becomes a ComponentItem carrying the component's draw
                        // mode.
                        GblVal.listsizes2d = component.List.Select<string, ComponentItem>(v => new ComponentItem()
                        {
                            ItemString = v,
                            DrawMode = component.Drawmode
                        }).ToList();
                    }
                }
                else if (component.ComponentType == "ranna")
                {
                    if (component.Drawmode == "2d")
                    {
                        GblVal.listsizesranna2d = component.List.Select<string, ComponentItem>(v => new ComponentItem()
                        {
                            ItemString = v,
                            DrawMode = component.Drawmode
                        }).ToList();
                    }
                }
            }

        }

        /// <summary>
        /// Attaches the same handlers to each new document and its database.
        /// </summary>
        private void DocumentManager_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            e.Document.LispWillStart +=
                                        new LispWillStartEventHandler(MdiActiveDocument_LispWillStart);


            // The editor moves to the new document, so later error messages are written there.
            ed = e.Document.Editor;
            Database database = e.Document.Database;
            database.ObjectAppended += acDB_ObjectAppended;
            e.Document.CommandEnded += Document_CommandEnded;
            e.Document.CommandCancelled += Document_CommandCancelled;
        }

        /// <summary>
        /// Runs for every object appended to a subscribed database. USERS5 acts as a switch: only
        /// when it holds a nonzero number are Line and Polyline objects remembered in ht for
        /// AttachXData.
        /// </summary>
        void acDB_ObjectAppended(object sender, ObjectEventArgs e)
        {
            ed = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            // Convert.ToString turns a null system variable into an empty string, so the check
            // below handles a missing value the same way as an empty one.
            string USERS5 = Convert.ToString(IntelliCAD.ApplicationServices.Core.Application.GetSystemVariable("USERS5"));

            if (!String.IsNullOrEmpty(USERS5) && USERS5 != null)
            {
                // Convert.ToInt16 throws FormatException or OverflowException for text that is not
                // an integer in the range -32768 to 32767, and this call sits before the try.
                Int16 intusers5 = Convert.ToInt16(USERS5);
                if (intusers5 == 0) // USERS5 == 0 means new entities need no processing.
                {
                    return;
                }

                try
                {
                    Line line = e.DBObject as Line;
                    // Only Line and the lightweight Polyline are kept; Polyline2d, Polyline3d and
                    // all other types pass through untouched.
                    if (((e.DBObject as Line) != null) || ((e.DBObject as Polyline) != null))
                    {
                        if (ht == null)
                        {
                            ht = new Hashtable();
                        }
                        // Assigning by ObjectId overwrites any earlier entry for the same object.
                        ht[e.DBObject.ObjectId] = e.DBObject;
                    }
                }
                catch (System.Exception ex)
                {
                    ed.WriteMessage(Environment.NewLine + ex.Message + " " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// A cancelled LINE or PLINE also flushes the collection, so segments finished before the
        /// cancel still get their data. Command names are matched with and without the leading
        /// underscore.
        /// </summary>
        void Document_CommandCancelled(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "LINE" || e.GlobalCommandName == "PLINE" || e.GlobalCommandName == "_LINE" || e.GlobalCommandName == "_PLINE")
            {
                AttachXData();
            }


        }

        /// <summary>
        /// Same trigger as the cancel handler: the end of LINE or PLINE writes data for everything
        /// collected during the command.
        /// </summary>
        void Document_CommandEnded(object sender, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "LINE" || e.GlobalCommandName == "PLINE" || e.GlobalCommandName == "_LINE" || e.GlobalCommandName == "_PLINE")
            {
                AttachXData();
            }

        }

        /// <summary>
        /// For each collected entity, writes three strings under the ELCable application: the
        /// layer, the length formatted to two decimals, and a fixed extended length of 0. Example:
        /// a 12.346-unit line on layer K1 receives SYSTEM:K1, CABLE_LENGTH:12.35 and
        /// EXTENDED_CABLE_LENGTH:0.
        /// </summary>
        private void AttachXData()
        {
            // USERS5 is reset first, so objects appended while writing, such as a new RegApp
            // record in AddXdata, are not collected again. From here on nothing is collected until
            // USERS5 is set to a nonzero value again.
            Application.SetSystemVariable("USERS5", "0");
            add_inprogress = true;
            modification_inprogress = true;
            try
            {
                // Each AddXdata call below starts and commits its own transaction while the one
                // opened here is still open; the outer transaction only reads layer and length.
                foreach (DictionaryEntry i in ht)
                {
                    if ((i.Value as Line) != null || (i.Value as Polyline) != null)
                    {
                        Document doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                        Database database = doc.Database;
                        using (Transaction tr = database.TransactionManager.StartTransaction())
                        {
                            Entity ent = null;

                            string[] values = new string[] { };
                            ResultBuffer rb;
                            if ((i.Value as Line) != null)
                            {
                                ent = (i.Value as Line);
                                // Layer and length come from the object reopened by id in this
                                // transaction; the instance stored at append time supplies only
                                // the ObjectId.
                                Entity le = (Entity)tr.GetObject((ObjectId)i.Key, OpenMode.ForRead);
                                values = new[]{ "SYSTEM:" + le.Layer,
                                    "CABLE_LENGTH:" + String.Format("{0:0.00}", ((Line)le).Length),
                                    "EXTENDED_CABLE_LENGTH:0"};
                            }
                            else if ((i.Value as Polyline) != null)
                            {
                                ent = (i.Value as Polyline);
                                Entity pe = (Entity)tr.GetObject((ObjectId)i.Key, OpenMode.ForRead);
                                values = new[]{ "SYSTEM:" + pe.Layer ,
                                                "CABLE_LENGTH:" + String.Format("{0:0.00}", ((Polyline)pe).Length),
                                                "EXTENDED_CABLE_LENGTH:0"};
                            }

                            // Each string goes through a separate AddXdata call: the first creates
                            // the ELCable XData and later ones append to it, so call order sets
                            // the order of the strings.
                            rb = new ResultBuffer();
                            rb.Add(new TypedValue((int)LispDataType.ObjectId, ent.ObjectId));
                            rb.Add(new TypedValue((int)LispDataType.Text, "ELCable"));
                            rb.Add(new TypedValue((int)LispDataType.Text, values[0]));

                            AddXdata(rb);

                            rb = new ResultBuffer();
                            rb.Add(new TypedValue((int)LispDataType.ObjectId, ent.ObjectId));
                            rb.Add(new TypedValue((int)LispDataType.Text, "ELCable"));
                            rb.Add(new TypedValue((int)LispDataType.Text, values[1]));

                            AddXdata(rb);

                            rb = new ResultBuffer();
                            rb.Add(new TypedValue((int)LispDataType.ObjectId, ent.ObjectId));
                            rb.Add(new TypedValue((int)LispDataType.Text, "ELCable"));
                            rb.Add(new TypedValue((int)LispDataType.Text, values[2]));

                            AddXdata(rb);
                            tr.Commit();
                        }
                    }
                }
                add_inprogress = false;
                modification_inprogress = false;
                // Clearing ht here and again after the catch means a failure drops all pending
                // entities instead of retrying them on the next command.
                ht = new Hashtable();
                add_inprogress = false;
            }
            catch (System.Exception ex)
            {
                // The error goes to the command line, and the cleanup below still runs.
                ed.WriteMessage(Environment.NewLine + ex.Message + " " + ex.StackTrace);
            }
            add_inprogress = false;
            modification_inprogress = false;
            ht = new Hashtable();
        }

        /// <summary>
        /// Records the first line of each LISP expression about to run, for the whole lifetime of
        /// the instance.
        /// </summary>
        void MdiActiveDocument_LispWillStart(object sender, LispWillStartEventArgs e)
        {
            currentLispFirstLine = e.FirstLine;
        }

        /// <summary>
        /// Empty: no handler is detached and nothing is disposed here.
        /// </summary>
        public void Terminate()
        {
        }

        /// <summary>
        /// The C2D command shows the palette set, creating it first if needed.
        /// </summary>
        [CommandMethod("C2D")]
        public static void ViewType()
        {
            // initialize
            ViewType(true);
        }

        /// <summary>
        /// Single host window for both palettes; whether it is null is what ViewType(bool) checks
        /// to decide whether to build them.
        /// </summary>
        static IntelliCAD.Windows.PaletteSet paletteSet;

        /// <summary>
        /// Creates the two palettes once, in one host palette set, and shows it when visible.
        /// </summary>
        public static void ViewType(bool visible)
        {
            if (paletteSet == null)
            {
                LadderPalette = new TypeViewerFormStege("stege");
                RannaPalette = new TypeViewerFormRanna("ränna");
                paletteSet = new IntelliCAD.Windows.PaletteSet("Stege och ränna");
                paletteSet.Add("Stege", LadderPalette);
                paletteSet.Add("Ränna", RannaPalette);
            }
            // With visible false the set is only built, which is how the LISP functions make sure
            // a palette exists without showing it.
            if (visible)
                paletteSet.Visible = true;
        }

        /// <summary>
        /// Collects every text value from the LISP arguments, skipping list brackets and any other
        /// type, hands them to the ladder palette and then reruns its load routine. Example:
        /// (addLadderSize '("100" "200")) arrives as ListBegin, "100", "200", ListEnd and yields
        /// {"100","200"}; nested lists are flattened.
        /// </summary>
        [LispFunction("addLadderSize")]
        public static void ViewType(ResultBuffer rbfArgs)
        {
            List<string> list = new List<string>();
            TypedValue[] tva = rbfArgs.AsArray();

            string _myOut = string.Empty;

            foreach (TypedValue tv in tva)
            {
                if (tv.TypeCode == (int)LispDataType.ListBegin)
                {
                    continue;
                }

                if (tv.TypeCode == (int)LispDataType.ListEnd)
                {
                    continue;
                }

                if (tv.TypeCode == (int)LispDataType.Text)
                {
                    _myOut = (string)tv.Value;
                    list.Add(_myOut);
                }
            }

            // Builds the palette set without showing it when the palette does not exist yet.
            if (LadderPalette == null)
            {
                ViewType(false);
            }

            LadderPalette.AddItemsLv(list);
            LadderPalette.TypeViewerForm_Load();
        }

        /// <summary>
        /// Same parsing as addLadderSize, but the strings go to the ranna palette.
        /// </summary>
        [LispFunction("addLadderSizeRanna")]
        public static void ViewTypeRanna(ResultBuffer rbfArgs)
        {
            List<string> list = new List<string>();
            TypedValue[] tva = rbfArgs.AsArray();

            string _myOut = string.Empty;

            foreach (TypedValue tv in tva)
            {
                if (tv.TypeCode == (int)LispDataType.ListBegin)
                {
                    continue;
                }

                if (tv.TypeCode == (int)LispDataType.ListEnd)
                {
                    continue;
                }

                if (tv.TypeCode == (int)LispDataType.Text)
                {
                    _myOut = (string)tv.Value;
                    list.Add(_myOut);
                }
            }

            if (RannaPalette == null)
            {
                ViewType(false);
            }

            RannaPalette.AddItemsLv(list);
            RannaPalette.TypeViewerForm_Load();
        }


        /// <summary>
        /// Offset path taken when GblVal reports a 32-bit system. The text argument and the
        /// distance go to DLLWraper.vlaOffsetCurve, whose result is parsed as a hexadecimal handle
        /// and looked up in the active database; for example "2F" becomes handle 47. Any exception
        /// is printed to the editor and ObjectId.Null is returned.
        /// </summary>
        public static ObjectId vlaoffsetx86(ResultBuffer rbfArgs)
        {
            try
            {
                TypedValue[] tva = rbfArgs.AsArray();

                ObjectId entId = ObjectId.Null;
                double distance = 0;

                Document acDoc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database database = acDoc.Database;

                // Create a reference (clone) that we can set with the new polyline to return it.
                ObjectId return_Objectid = ObjectId.Null;
                Polyline polyline = null;

                string vlaOffsetCurveReturnValue = string.Empty;
                long objectid_num = 0;
                Handle objecthandle;

                // When several arguments of one type are given, the last one of each type wins.
                foreach (TypedValue tv in tva)
                {
                    if (tv.TypeCode == (int)LispDataType.ObjectId)
                    {
                        entId = (ObjectId)tv.Value;
                    }

                    if (tv.TypeCode == (int)LispDataType.Real)
                    {
                        distance = Convert.ToDouble(tv.Value);
                    }

                    if (tv.TypeCode == (int)LispDataType.Text)
                    {
                        vlaOffsetCurveReturnValue = Convert.ToString(tv.Value);
                    }
                }

                // Use DLLWraper.vlaOffsetCurve to create the offset curve. 
                vlaOffsetCurveReturnValue = iutility.DLLWraper.vlaOffsetCurve(vlaOffsetCurveReturnValue, distance);

                //covert from hexadecimal to long
                objectid_num = System.Convert.ToInt64(vlaOffsetCurveReturnValue, 16);

                // create new handle from long
                objecthandle = new Handle(objectid_num);

                // Get objectid from handle
                return_Objectid = database.GetObjectId(false, objecthandle, 0);



                return return_Objectid;
            }
            catch (System.Exception ex)
            {
                Editor editor = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                editor.WriteMessage("Error:" + ex.Message + " " + ex.StackTrace);
                return ObjectId.Null;
            }
        }

        /// <summary>
        /// On 64-bit systems, offsets a lightweight polyline in-process, appends only the first
        /// resulting curve to the current space and returns its id. ObjectId.Null comes back when
        /// no ObjectId argument is given or no curve is produced; the distance defaults to 0 when
        /// no real is given.
        /// </summary>
        [LispFunction("vlaoffset")]
        public static ObjectId vlaoffset(ResultBuffer rbfArgs)
        {
            if (GblVal.Is64BitOperatingSystem == false)
                return vlaoffsetx86(rbfArgs);


            TypedValue[] tva = rbfArgs.AsArray();

            ObjectId entId = ObjectId.Null;
            double distance = 0;

            Document acDoc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;

            // Create a reference (clone) that we can set with the new polyline to return it.
            ObjectId return_Objectid = ObjectId.Null;
            Polyline polyline = null;


            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Block table record for write
                BlockTableRecord acBlkTblRec = acTrans.GetObject(acCurDb.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                foreach (TypedValue tv in tva)
                {
                    if (tv.TypeCode == (int)LispDataType.ObjectId)
                    {
                        entId = (ObjectId)tv.Value;
                        // The cast throws InvalidCastException when the id is not a lightweight
                        // Polyline, and with no catch here the exception reaches the LISP caller.
                        polyline = (Polyline)acTrans.GetObject(entId, OpenMode.ForWrite);
                    }

                    if (tv.TypeCode == (int)LispDataType.Real)
                    {
                        distance = Convert.ToDouble(tv.Value);
                    }
                }

                if (polyline != null)
                {
                    // Offset the polyline
                    DBObjectCollection offsetCurves = polyline.GetOffsetCurves(distance);

                    // return the first item from the returned list if it is not null
                    if (offsetCurves.Count > 0)
                    {
                        // Any further curves in the collection are not added to the drawing.
                        Entity offsetEntity = offsetCurves[0] as Entity;
                        // Add new line to drawing and save new line objectid
                        return_Objectid = acBlkTblRec.AppendEntity(offsetEntity);
                        // Appending raised ObjectAppended, so a Polyline offset created while
                        // USERS5 is nonzero also lands in ht and gets ELCable data when the next
                        // LINE or PLINE command finishes.
                        acTrans.AddNewlyCreatedDBObject(offsetEntity, true);
                    }
                }

                // Commit the transaction
                acTrans.Commit();
            }
            // Return the new object
            return return_Objectid;
        }

        /// <summary>
        /// Takes its arguments in a fixed order: ObjectId, application name, text. It registers the
        /// application name when needed, then either creates the entity's XData for that name or
        /// appends the text to it. Example: three calls with ELCable, as AttachXData makes, leave
        /// ELCable followed by three strings in call order.
        /// </summary>
        [LispFunction("ELXDATA")]
        public static void AddXdata(ResultBuffer rbfArgs)
        {
            TypedValue[] tva = rbfArgs.AsArray();

            ObjectId entId = ObjectId.Null;
            string appName = string.Empty;
            string dataString = string.Empty;

            // Positions are fixed: fewer than three arguments throws IndexOutOfRangeException, and
            // a first value that is not an ObjectId fails the cast.
            entId = (ObjectId)tva[0].Value;
            appName = Convert.ToString(tva[1].Value);
            dataString = Convert.ToString(tva[2].Value);

            Document acDoc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;

            {
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    Editor ed = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                    // Open the entity for write

                    Entity ent = (Entity)acTrans.GetObject(entId, OpenMode.ForWrite);


                    // Check for the RegAppId
                    ResultBuffer rb;
                    RegAppTable regTbl =
                            (RegAppTable)acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead);
                    // An application name has to exist in the RegApp table before XData can
                    // reference it.
                    if (!regTbl.Has(appName))
                    {
                        // If the RegApp does not exist then add it
                        regTbl.UpgradeOpen();
                        RegAppTableRecord newRegTblRec = new RegAppTableRecord();
                        newRegTblRec.Name = appName;
                        regTbl.Add(newRegTblRec);
                        acTrans.AddNewlyCreatedDBObject(newRegTblRec, true);
                    }

                    // This will be non-null if data is attached to the entity
                    rb = ent.GetXDataForApplication(appName);

                    // If we have no data attached to the entity, we attach ours now
                    if (rb == null)
                    {
                        // First string for this application: the buffer starts with its RegAppName
                        // group code.
                        ent.XData = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, appName),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, dataString)
                            );
                    }
                    else
                    {
                        // The buffer returned by GetXDataForApplication already starts with the
                        // RegAppName entry, so appending one string and writing it back grows this
                        // application's data by one entry.
                        rb.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, dataString));
                        ent.XData = rb;
                    }
                    acTrans.Commit();
                }
            }
        }

        /// <summary>
        /// Sums straight distances between consecutive vertices from ReadVertices, so bulged
        /// segments count as chords and no segment is added from the last vertex back to the first.
        /// Example: vertices (0,0), (3,4) and (3,10) give 5 + 6 = 11.
        /// </summary>
        [LispFunction("getlength")]
        public static double getlength(ResultBuffer rbfArgs)
        {
            TypedValue[] tva = rbfArgs.AsArray();
            ObjectId entId = ObjectId.Null;

            foreach (TypedValue tv in tva)
            {
                if (tv.TypeCode == (int)LispDataType.ObjectId)
                {
                    entId = (ObjectId)tv.Value;
                }
            }

            List<Point3d> points = ReadVertices(entId);

            int i = 0;
            // points[0] throws ArgumentOutOfRangeException when ReadVertices returns an empty
            // list, as it does for an entity that is not one of the three polyline kinds.
            Point3d start = points[i];
            double distance = 0;
            // A single vertex leaves the loop at once and returns 0.
            while (i < points.Count)
            {
                i++;
                if (i >= points.Count)
                    break;
                Point3d end = points[i];
                distance += start.DistanceTo(end);
                start = end;
            }

            return distance;
        }

        /// <summary>
        /// Returns the vertices as one LISP list of 3D points; an unsupported entity yields an
        /// empty list.
        /// </summary>
        [LispFunction("getpoints")]
        public static ResultBuffer getpoints(ResultBuffer rbfArgs)
        {
            TypedValue[] tva = rbfArgs.AsArray();
            ObjectId entId = ObjectId.Null;

            foreach (TypedValue tv in tva)
            {
                if (tv.TypeCode == (int)LispDataType.ObjectId)
                {
                    entId = (ObjectId)tv.Value;
                }
            }

            List<Point3d> points = ReadVertices(entId);

            ResultBuffer rb = new ResultBuffer();
            rb.Add(new TypedValue((int)LispDataType.ListBegin, "("));
            for (int i = 0; i < points.Count; ++i)
            {
                rb.Add(new TypedValue((int)LispDataType.Point3d, points[i]));
            }
            rb.Add(new TypedValue((int)LispDataType.ListEnd, ")"));

            return rb;
        }

        /// <summary>
        /// Same as getpoints but returns spline control points through ReadControlPoints; entities
        /// other than Spline give an empty list.
        /// </summary>
        [LispFunction("getpointss")]
        public static ResultBuffer getpointss(ResultBuffer rbfArgs)
        {
            TypedValue[] tva = rbfArgs.AsArray();
            ObjectId entId = ObjectId.Null;

            foreach (TypedValue tv in tva)
            {
                if (tv.TypeCode == (int)LispDataType.ObjectId)
                {
                    entId = (ObjectId)tv.Value;
                }
            }

            List<Point3d> points = ReadControlPoints(entId);

            ResultBuffer rb = new ResultBuffer();
            rb.Add(new TypedValue((int)LispDataType.ListBegin, "("));
            for (int i = 0; i < points.Count; ++i)
            {
                rb.Add(new TypedValue((int)LispDataType.Point3d, points[i]));
            }
            rb.Add(new TypedValue((int)LispDataType.ListEnd, ")"));

            return rb;
        }


        /// <summary>
        /// Converts a WCS point to the current UCS by applying the inverse of the UCS matrix.
        /// Example: with a UCS at origin (10,0,0) and unrotated axes, WCS (15,2,0) becomes (5,2,0).
        /// On any failure a message box shows the error and an empty buffer is returned.
        /// </summary>
        [LispFunction("eltrans")]
        public static ResultBuffer eltrans(ResultBuffer rb)
        {
            ResultBuffer ret = new ResultBuffer();
            try
            {
                Point3d p = (Point3d)rb.AsArray()[0].Value;
                Document doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

                Point3d ucsPoint = p.TransformBy(doc.Editor.CurrentUserCoordinateSystem.Inverse());

                ret.Add(new TypedValue((int)LispDataType.Point3d, ucsPoint));

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }


            return ret;
        }

        /// <summary>
        /// Returns vertex positions for a lightweight Polyline, a Polyline2d or a Polyline3d in
        /// vertex order, opening everything read-only; any other type gives an empty list.
        /// </summary>
        public static List<Point3d> ReadVertices(ObjectId objectid)
        {
            //Create a list for the vertices which will be returned
            List<Point3d> Vertices = new List<Point3d>();

            Document document = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            Database database = document.Database;

            Transaction transaction = database.TransactionManager.StartTransaction();

            using (transaction)
            // Open the object for read
            {
                DBObject dbObject = transaction.GetObject(objectid, OpenMode.ForRead);

                Polyline polyline = dbObject as Polyline;
                if (polyline != null)
                {
                    // Get the number of vertices and get the vertex positions for each one and add them to the list
                    int nNumberOfVertices = polyline.NumberOfVertices;

                    for (int index = 0; index < nNumberOfVertices; index++)
                    {
                        Teigha.Geometry.Point3d pt = polyline.GetPoint3dAt(index);
                        Vertices.Add(pt);
                    }
                }
                else
                {
                    Polyline2d polyline2d = dbObject as Polyline2d;
                    if (polyline2d != null)
                    {
                        // Enumerating a Polyline2d yields the ObjectIds of its vertex objects,
                        // each opened in the same transaction.
                        foreach (ObjectId oid in polyline2d)
                        {
                            Vertex2d vxb = transaction.GetObject(oid, OpenMode.ForRead) as Vertex2d;

                            Vertices.Add(vxb.Position);
                        }
                    }
                    else
                    {
                        Polyline3d polyline3d = dbObject as Polyline3d;
                        if (polyline3d != null)
                        {
                            foreach (ObjectId oid in polyline3d)
                            {
                                // A Polyline3d is read the same way, through its PolylineVertex3d
                                // objects.
                                PolylineVertex3d vxb = transaction.GetObject(oid, OpenMode.ForRead) as PolylineVertex3d;

                                Vertices.Add(vxb.Position);
                            }
                        }
                    }
                }

                //Always commit your changes at the end of the transaction as this is the only way Intellicad.NET
                //allows you to write to a drawing database
                transaction.Commit();
            }

            return Vertices;
        }

        /// <summary>
        /// Returns the control points of a Spline in index order, read-only; any other type gives
        /// an empty list.
        /// </summary>
        public static List<Point3d> ReadControlPoints(ObjectId objectid)
        {
            //Create a list for the vertices which will be returned
            List<Point3d> Vertices = new List<Point3d>();

            //Get the current document and database

            Document document = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            Database database = document.Database;
            Transaction transaction = database.TransactionManager.StartTransaction();

            using (transaction)
            // Open the object for read
            {
                DBObject dbObject = transaction.GetObject(objectid, OpenMode.ForRead);

                Spline spl = dbObject as Spline;
                if (spl != null)
                {
                    for (int nI = 0; nI < spl.NumControlPoints; nI++)
                    {
                        Vertices.Add(spl.GetControlPointAt(nI));
                    }
                }
                //Always commit your changes at the end of the transaction as this is the only way Intellicad.NET
                //allows you to write to a drawing database
                transaction.Commit();
            }

            return Vertices;
        }
    }
}
