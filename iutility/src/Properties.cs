/*
 * Names every setting the program can look up, and holds the one shared PropertyBag that reads
 * those settings from a file. Most settings are a pair of public static string fields, one ending
 * in ENV and one in VALUE. Each is set to a literal that usually repeats the field name, but some
 * ENV literals drop the ENV suffix and EPROFILEVALUE starts as "Standard". Load builds a new bag,
 * passes it a Properties instance and the file path, and stores it in the static prop field. Get,
 * GetInt and Clear only forward to that field, so Load has to run first.
 */
using System.Windows.Forms;

namespace iutility
{
    /// <summary>
    /// An ordinary class rather than a static one, so Load can create an instance with new
    /// Properties() and pass it to the bag. Every member is static, so an instance holds nothing of
    /// its own and all instances see the same keys and the same bag. No field is const or readonly:
    /// any code can assign one, and every later reader gets the new string. Static fields are read
    /// at run time; a const would instead be copied into each caller when that caller is compiled.
    /// </summary>
    public class Properties
    {
        /// <summary>
        /// This one declaration runs to the semicolon after EKOPPLAENV and gives every name in it
        /// the same public static string type. Each initialiser runs once, when the class is first
        /// used, and each is a literal, so nothing depends on their order. Usually the literal
        /// equals the field name, so SysCol6603ENV holds "SysCol6603ENV". Several ENV fields near
        /// the end drop the suffix, though: SYSTEM_620ENV holds "SYSTEM_620" and listcomponentENV
        /// holds "LISTCOMPONENT". Search for the literal, not the identifier.
        /// </summary>
        public static string
          // HEJD
          ETEXTHOJD = "ETEXTHOJD",
          ETEXTHOJDENV = "ETEXTHOJDENV",
          ETEXTHOJDVALUE = "ETEXTHOJDVALUE",

          // Default för Textafonten
          EHDTEXT = "EHDTEXT",
          EHDTEXTENV = "EHDTEXTENV",
          EHDTEXTVALUE = "EHDTEXTVALUE",

          // Default för E-textfärg
          ECOLTXT = "ECOLTXT",
          ECOLTXTENV = "ECOLTXTENV",
          ECOLTXTVALUE = "ECOLTXTVALUE",
          // Default för Texthöjd 1.8
          ECOLTXT18 = "ECOLTXT18",
          ECOLTXT25 = "ECOLTXT25",
          ECOLTXT30 = "ECOLTXT30",
          ECOLTXT35 = "ECOLTXT35",
          ECOLTXT50 = "ECOLTXT50",
          ECOLTXT70 = "ECOLTXT70",
          ECOLTXT100 = "ECOLTXT100",
          ECOLTXT18ENV = "ECOLTXT18ENV",
          ECOLTXT25ENV = "ECOLTXT25ENV",
          ECOLTXT30ENV = "ECOLTXT30ENV",
          ECOLTXT35ENV = "ECOLTXT35ENV",
          ECOLTXT50ENV = "ECOLTXT50ENV",
          ECOLTXT70ENV = "ECOLTXT70ENV",
          ECOLTXT100ENV = "ECOLTXT100ENV",
          ECOLTXT18VALUE = "ECOLTXT18VALUE",
          ECOLTXT25VALUE = "ECOLTXT25VALUE",
          ECOLTXT30VALUE = "ECOLTXT30VALUE",
          ECOLTXT35VALUE = "ECOLTXT35VALUE",
          ECOLTXT50VALUE = "ECOLTXT50VALUE",
          ECOLTXT70VALUE = "ECOLTXT70VALUE",
          ECOLTXT100VALUE = "ECOLTXT100VALUE",

          // Default för linjetyp
          ECLRTXTENV = "ECLRTXTENV",
          ECLRTXTVALUE = "ECLRTXTVALUE",
          ECLRTXT18ENV = "ECLRTXT18ENV",
          ECLRTXT25ENV = "ECLRTXT25ENV",
          ECLRTXT30ENV = "ECLRTXT30ENV",
          ECLRTXT35ENV = "ECLRTXT35ENV",
          ECLRTXT50ENV = "ECLRTXT50ENV",
          ECLRTXT70ENV = "ECLRTXT70ENV",
          ECLRTXT100ENV = "ECLRTXT100ENV",
          ECLRTXT18VALUE = "ECLRTXT18VALUE",
          ECLRTXT25VALUE = "ECLRTXT25VALUE",
          ECLRTXT30VALUE = "ECLRTXT30VALUE",
          ECLRTXT35VALUE = "ECLRTXT35VALUE",
          ECLRTXT50VALUE = "ECLRTXT50VALUE",
          ECLRTXT70VALUE = "ECLRTXT70VALUE",
          ECLRTXT100VALUE = "ECLRTXT100VALUE",

          STYLETXT18ENV = "STYLETXT18ENV",
          STYLETXT25ENV = "STYLETXT25ENV",
          STYLETXT30ENV = "STYLETXT30ENV",
          STYLETXT35ENV = "STYLETXT35ENV",
          STYLETXT50ENV = "STYLETXT50ENV",
          STYLETXT70ENV = "STYLETXT70ENV",
          STYLETXT100ENV = "STYLETXT100ENV",
          STYLETXT18VALUE = "STYLETXT18VALUE",
          STYLETXT25VALUE = "STYLETXT25VALUE",
          STYLETXT30VALUE = "STYLETXT30VALUE",
          STYLETXT35VALUE = "STYLETXT35VALUE",
          STYLETXT50VALUE = "STYLETXT50VALUE",
          STYLETXT70VALUE = "STYLETXT70VALUE",
          STYLETXT100VALUE = "STYLETXT100VALUE",


          ETEXTFONTENV = "ETEXTFONTENV",
          ETEXTFONTVALUE = "ETEXTFONTVALUE",

          // Namn i Systemheder för 660
          SysName660ENV = "SysName660ENV",
          SysName6601ENV = "SysName6601ENV",
          SysName6602ENV = "SysName6602ENV",
          SysName6603ENV = "SysName6603ENV",
          SysName6604ENV = "SysName6604ENV",
          SysName6605ENV = "SysName6605ENV",
          SysName6606ENV = "SysName6606ENV",
          SysName6607ENV = "SysName6607ENV",
          SysName6608ENV = "SysName6608ENV",
          SysName6609ENV = "SysName6609ENV",
          SysName66010ENV = "SysName66010ENV",

          // Default för Layer
          LayCol660ENV = "LayCol660ENV",
          LayCol6601ENV = "LayCol6601ENV",
          LayCol6602ENV = "LayCol6602ENV",
          LayCol6603ENV = "LayCol6603ENV",
          LayCol6604ENV = "LayCol6604ENV",
          LayCol6605ENV = "LayCol6605ENV",
          LayCol6606ENV = "LayCol6606ENV",
          LayCol6607ENV = "LayCol6607ENV",
          LayCol6608ENV = "LayCol6608ENV",
          LayCol6609ENV = "LayCol6609ENV",
          LayCol66010ENV = "LayCol66010ENV",

          // Default för Det-layer
          LayColD660ENV = "LayColD660ENV", 
          LayColD6601ENV = "LayColD6601ENV",
          LayColD6602ENV = "LayColD6602ENV",
          LayColD6603ENV = "LayColD6603ENV",
          LayColD6604ENV = "LayColD6604ENV",
          LayColD6605ENV = "LayColD6605ENV",
          LayColD6606ENV = "LayColD6606ENV",
          LayColD6607ENV = "LayColD6607ENV",
          LayColD6608ENV = "LayColD6608ENV",
          LayColD6609ENV = "LayColD6609ENV",
          LayColD66010ENV = "LayColD66010ENV",

          // Default för Layer linetype
          LayLT660ENV = "LayLT660ENV",
          LayLT6601ENV = "LayLT6601ENV",
          LayLT6602ENV = "LayLT6602ENV",
          LayLT6603ENV = "LayLT6603ENV",
          LayLT6604ENV = "LayLT6604ENV",
          LayLT6605ENV = "LayLT6605ENV",
          LayLT6606ENV = "LayLT6606ENV",
          LayLT6607ENV = "LayLT6607ENV",
          LayLT6608ENV = "LayLT6608ENV",
          LayLT6609ENV = "LayLT6609ENV",
          LayLT66010ENV = "LayLT66010ENV",

          // Default för SysLinjetyp
          SysLT660ENV = "SysLT660ENV",
          SysLT6601ENV = "SysLT6601ENV",
          SysLT6602ENV = "SysLT6602ENV",
          SysLT6603ENV = "SysLT6603ENV",
          SysLT6604ENV = "SysLT6604ENV",
          SysLT6605ENV = "SysLT6605ENV",
          SysLT6606ENV = "SysLT6606ENV",
          SysLT6607ENV = "SysLT6607ENV",
          SysLT6608ENV = "SysLT6608ENV",
          SysLT6609ENV = "SysLT6609ENV",
          SysLT66010ENV = "SysLT66010ENV",

          // Default för radie för system linetype
          SysLT660RENV = "SysLT660RENV",
          SysLT6601RENV = "SysLT6601RENV",
          SysLT6602RENV = "SysLT6602RENV",
          SysLT6603RENV = "SysLT6603RENV",
          SysLT6604RENV = "SysLT6604RENV",
          SysLT6605RENV = "SysLT6605RENV",
          SysLT6606RENV = "SysLT6606RENV",
          SysLT6607RENV = "SysLT6607RENV",
          SysLT6608RENV = "SysLT6608RENV",
          SysLT6609RENV = "SysLT6609RENV",
          SysLT66010RENV = "SysLT66010RENV",

          // Default för color
          SysCol660ENV = "SysCol660ENV",
          SysCol6601ENV = "SysCol6601ENV",
          SysCol6602ENV = "SysCol6602ENV",
          SysCol6603ENV = "SysCol6603ENV",
          SysCol6604ENV = "SysCol6604ENV",
          SysCol6605ENV = "SysCol6605ENV",
          SysCol6606ENV = "SysCol6606ENV",
          SysCol6607ENV = "SysCol6607ENV",
          SysCol6608ENV = "SysCol6608ENV",
          SysCol6609ENV = "SysCol6609ENV",
          SysCol66010ENV = "SysCol66010ENV",

          // Default för linetype scale
          SysLTW660ENV = "SysLTW660ENV",
          SysLTW6601ENV = "SysLTW6601ENV",
          SysLTW6602ENV = "SysLTW6602ENV",
          SysLTW6603ENV = "SysLTW6603ENV",
          SysLTW6604ENV = "SysLTW6604ENV",
          SysLTW6605ENV = "SysLTW6605ENV",
          SysLTW6606ENV = "SysLTW6606ENV",
          SysLTW6607ENV = "SysLTW6607ENV",
          SysLTW6608ENV = "SysLTW6608ENV",
          SysLTW6609ENV = "SysLTW6609ENV",
          SysLTW66010ENV = "SysLTW66010ENV",

          // Default för Det-layer detalj
          LayDetD660ENV = "LayDetD660ENV",
          LayDetD6601ENV = "LayDetD6601ENV",
          LayDetD6602ENV = "LayDetD6602ENV",
          LayDetD6603ENV = "LayDetD6603ENV",
          LayDetD6604ENV = "LayDetD6604ENV",
          LayDetD6605ENV = "LayDetD6605ENV",
          LayDetD6606ENV = "LayDetD6606ENV",
          LayDetD6607ENV = "LayDetD6607ENV",
          LayDetD6608ENV = "LayDetD6608ENV",
          LayDetD6609ENV = "LayDetD6609ENV",
          LayDetD66010ENV = "LayDetD66010ENV",

          // Namn i Systemheder för 660
          SysName660VALUE = "SysName660VALUE",
          SysName6601VALUE = "SysName6601VALUE",
          SysName6602VALUE = "SysName6602VALUE",
          SysName6603VALUE = "SysName6603VALUE",
          SysName6604VALUE = "SysName6604VALUE",
          SysName6605VALUE = "SysName6605VALUE",
          SysName6606VALUE = "SysName6606VALUE",
          SysName6607VALUE = "SysName6607VALUE",
          SysName6608VALUE = "SysName6608VALUE",
          SysName6609VALUE = "SysName6609VALUE",
          SysName66010VALUE = "SysName66010VALUE",

          // Default för Layer660
          LayCol660VALUE = "LayCol660VALUE",
          LayCol6601VALUE = "LayCol6601VALUE",
          LayCol6602VALUE = "LayCol6602VALUE",
          LayCol6603VALUE = "LayCol6603VALUE",
          LayCol6604VALUE = "LayCol6604VALUE",
          LayCol6605VALUE = "LayCol6605VALUE",
          LayCol6606VALUE = "LayCol6606VALUE",
          LayCol6607VALUE = "LayCol6607VALUE",
          LayCol6608VALUE = "LayCol6608VALUE",
          LayCol6609VALUE = "LayCol6609VALUE",
          LayCol66010VALUE = "LayCol66010VALUE",

          // Default för Det-layer660
          LayColD660VALUE = "LayColD660VALUE",
          LayColD6601VALUE = "LayColD6601VALUE",
          LayColD6602VALUE = "LayColD6602VALUE",
          LayColD6603VALUE = "LayColD6603VALUE",
          LayColD6604VALUE = "LayColD6604VALUE",
          LayColD6605VALUE = "LayColD6605VALUE",
          LayColD6606VALUE = "LayColD6606VALUE",
          LayColD6607VALUE = "LayColD6607VALUE",
          LayColD6608VALUE = "LayColD6608VALUE",
          LayColD6609VALUE = "LayColD6609VALUE",
          LayColD66010VALUE = "LayColD66010VALUE",

          // Default för Layer linetype
          LayLT660VALUE = "LayLT660VALUE",
          LayLT6601VALUE = "LayLT6601VALUE",
          LayLT6602VALUE = "LayLT6602VALUE",
          LayLT6603VALUE = "LayLT6603VALUE",
          LayLT6604VALUE = "LayLT6604VALUE",
          LayLT6605VALUE = "LayLT6605VALUE",
          LayLT6606VALUE = "LayLT6606VALUE",
          LayLT6607VALUE = "LayLT6607VALUE",
          LayLT6608VALUE = "LayLT6608VALUE",
          LayLT6609VALUE = "LayLT6609VALUE",
          LayLT66010VALUE = "LayLT66010VALUE",


          // Default för SysLinjetyp
          SysLT660VALUE = "SysLT660VALUE",
          SysLT6601VALUE = "SysLT6601VALUE",
          SysLT6602VALUE = "SysLT6602VALUE",
          SysLT6603VALUE = "SysLT6603VALUE",
          SysLT6604VALUE = "SysLT6604VALUE",
          SysLT6605VALUE = "SysLT6605VALUE",
          SysLT6606VALUE = "SysLT6606VALUE",
          SysLT6607VALUE = "SysLT6607VALUE",
          SysLT6608VALUE = "SysLT6608VALUE",
          SysLT6609VALUE = "SysLT6609VALUE",
          SysLT66010VALUE = "SysLT66010VALUE",

          // Default för radie for systemlinetype
          SysLT660RVALUE = "SysLT660RVALUE",
          SysLT6601RVALUE = "SysLT6601RVALUE",
          SysLT6602RVALUE = "SysLT6602RVALUE",
          SysLT6603RVALUE = "SysLT6603RVALUE",
          SysLT6604RVALUE = "SysLT6604RVALUE",
          SysLT6605RVALUE = "SysLT6605RVALUE",
          SysLT6606RVALUE = "SysLT6606RVALUE",
          SysLT6607RVALUE = "SysLT6607RVALUE",
          SysLT6608RVALUE = "SysLT6608RVALUE",
          SysLT6609RVALUE = "SysLT6609RVALUE",
          SysLT66010RVALUE = "SysLT66010RVALUE",

          // Default för color
          SysCol660VALUE = "SysCol660VALUE",
          SysCol6601VALUE = "SysCol6601VALUE",
          SysCol6602VALUE = "SysCol6602VALUE",
          SysCol6603VALUE = "SysCol6603VALUE",
          SysCol6604VALUE = "SysCol6604VALUE",
          SysCol6605VALUE = "SysCol6605VALUE",
          SysCol6606VALUE = "SysCol6606VALUE",
          SysCol6607VALUE = "SysCol6607VALUE",
          SysCol6608VALUE = "SysCol6608VALUE",
          SysCol6609VALUE = "SysCol6609VALUE",
          SysCol66010VALUE = "SysCol66010VALUE",

          // Default för linetype - scalefactor
          SysLTW660VALUE = "SysLTW660VALUE",
          SysLTW6601VALUE = "SysLTW6601VALUE",
          SysLTW6602VALUE = "SysLTW6602VALUE",
          SysLTW6603VALUE = "SysLTW6603VALUE",
          SysLTW6604VALUE = "SysLTW6604VALUE",
          SysLTW6605VALUE = "SysLTW6605VALUE",
          SysLTW6606VALUE = "SysLTW6606VALUE",
          SysLTW6607VALUE = "SysLTW6607VALUE",
          SysLTW6608VALUE = "SysLTW6608VALUE",
          SysLTW6609VALUE = "SysLTW6609VALUE",
          SysLTW66010VALUE = "SysLTW66010VALUE",

          // Default för Det-layer660 detalj
          LayDetD660VALUE = "LayDetD660VALUE",
          LayDetD6601VALUE = "LayDetD6601VALUE",
          LayDetD6602VALUE = "LayDetD6602VALUE",
          LayDetD6603VALUE = "LayDetD6603VALUE",
          LayDetD6604VALUE = "LayDetD6604VALUE",
          LayDetD6605VALUE = "LayDetD6605VALUE",
          LayDetD6606VALUE = "LayDetD6606VALUE",
          LayDetD6607VALUE = "LayDetD6607VALUE",
          LayDetD6608VALUE = "LayDetD6608VALUE",
          LayDetD6609VALUE = "LayDetD6609VALUE",
          LayDetD66010VALUE = "LayDetD66010VALUE",



          // Operating System enviroment property
          E_66000ENV = "E_66000ENV",
          E_66000VALUE = "E_66000VALUE",

          E_66001ENV = "E_66001ENV",
          E_66001VALUE = "E_66001VALUE",

          E_66020ENV = "E_66020ENV",
          E_66020VALUE = "E_66020VALUE",

          E_66021ENV = "E_66021ENV",
          E_66021VALUE = "E_66021VALUE",

          E_66022ENV = "E_66022ENV",
          E_66022VALUE = "E_66022VALUE",

          E_66040ENV = "E_66040ENV",
          E_66040VALUE = "E_66040VALUE",

          E_66041ENV = "E_66041ENV",
          E_66041VALUE = "E_66041VALUE",

          E_66042ENV = "E_66042ENV",
          E_66042VALUE = "E_66042VALUE",

          E_66050ENV = "E_66050ENV",
          E_66050VALUE = "E_66050VALUE",

          E_66051ENV = "E_66051ENV",
          E_66051VALUE = "E_66051VALUE",

          E_66052ENV = "E_66052ENV",
          E_66052VALUE = "E_66052VALUE",

          E_66053ENV = "E_66053ENV",
          E_66053VALUE = "E_66053VALUE",

          E_66090ENV = "E_66090ENV",
          E_66090VALUE = "E_66090VALUE",

          E_66091ENV = "E_66091ENV",
          E_66091VALUE = "E_66091VALUE",

          E_66000VENV = "E_66000VENV",
          E_66000VVALUE = "E_66000VVALUE",



          // Operating System enviroment property
          edialogruta = "edialogruta",
          edialogrutaENV = "edialogrutaENV",
          edialogrutaVALUE = "edialogrutaVALUE",

          eavstang = "eavstang",
          eavstangENV = "eavstangENV",
          eavstangVALUE = "eavstangVALUE",

          ekommandorad = "ekommandorad",
          ekommandoradENV = "ekommandoradENV",
          ekommandoradVALUE = "ekommandoradVALUE",


          SYSTEM_620ENV = "SYSTEM_620",
          SYSTEM_620VALUE = "SYSTEM_620VALUE",

          SYSTEM_631ENV = "SYSTEM_631",
          SYSTEM_631VALUE = "SYSTEM_631VALUE",

          SYSTEM_632ENV = "SYSTEM_632",
          SYSTEM_632VALUE = "SYSTEM_632VALUE",

          SYSTEM_633ENV = "SYSTEM_633",
          SYSTEM_633VALUE = "SYSTEM_633VALUE",

          SYSTEM_634ENV = "SYSTEM_634",
          SYSTEM_634VALUE = "SYSTEM_634VALUE",

          SYSTEM_641ENV = "SYSTEM_641",
          SYSTEM_641VALUE = "SYSTEM_641VALUE",

          SYSTEM_643ENV = "SYSTEM_643",
          SYSTEM_643VALUE = "SYSTEM_643VALUE",

          SYSTEM_644ENV = "SYSTEM_644",
          SYSTEM_644VALUE = "SYSTEM_644VALUE",

          SYSTEM_646ENV = "SYSTEM_646",
          SYSTEM_646VALUE = "SYSTEM_646VALUE",

          SYSTEM_681ENV = "SYSTEM_681",
          SYSTEM_681VALUE = "SYSTEM_681VALUE",

          SYSTEM_682ENV = "SYSTEM_682",
          SYSTEM_682VALUE = "SYSTEM_682VALUE",

          E_64680ENV = "E_64680ENV",
          E_64680VALUE = "E_64680VALUE",

          listcomponentENV = "LISTCOMPONENT",
          listcomponentVALUE = "LISTCOMPONENTVALUE",

          chkLine1ENV = "CHKLINE1",
          chkLine1VALUE = "CHKLINE1VALUE",
          chkLine2ENV = "CHKLINE2",
          chkLine2VALUE = "CHKLINE2VALUE",
          chkLine3ENV = "CHKLINE3",
          chkLine3VALUE = "CHKLINE3VALUE",

          Stege2DENV = "Stege2D",
          Stege2DVALUE = "Stege2DVALUE", //ful lösning ST500-200

          Trade2DENV = "Trade2D",
          Trade2DVALUE = "Trade2DVALUE", //Trädgårds kabel

          Trade3DENV = "Trade3D",
          Trade3DVALUE = "Trade3DVALUE", //Trådstege T610/300

          FBKT2DENV = "FBKT2D",
          FBKT2DVALUE = "FBKT2DVALUE", //Fribärande kabelbrygga T101M

          FBKT3DENV = "FBKT3D",
          FBKT3DVALUE = "FBKT3DVALUE", //Fribärande kabelbrygga T102M

          Ränna2DENV = "Ränna2D",
          Ränna2DVALUE = "Ränna2DVALUE", //StålRännaE/S P=60-150mm

          FBK2DENV = "FBK2D",
          FBK2DVALUE = "FBK2DVALUE", //LS Fribärande P=75,110,150mm

          Stege3DENV = "Stege3D",
          Stege3DVALUE = "Stege3DVALUE",
          Ränna3DENV = "Ränna3D",
          Ränna3DVALUE = "Ränna3DVALUE",
          FBK3DENV = "FBK3D",
          FBK3DVALUE = "FBK3DVALUE",

          RörENV = "Rör",
          RörVALUE = "RörVALUE",

          RektangulärthålENV = "Rektangulärthål",
          RektangulärthålVALUE = "RektangulärthålVALUE",

          CirkulärthålENV = "Cirkulärthål",
          CirkulärthålVALUE = "CirkulärthålVALUE",

          RektangulärarmaturENV = "Rektangulärarmatur",
          RektangulärarmaturVALUE = "RektangulärarmaturVALUE",

          RundarmaturENV = "Rundarmatur",
          RundarmaturVALUE = "RundarmaturVALUE",

          EKOPPLA = "EKOPPLA",
          EKOPPLAENV = "EKOPPLAENV";

        /// <summary>
        /// This needs a declaration of its own because a multi-name declaration gives every name
        /// one type. It is a bool, while EKOPPLA and EKOPPLAENV above are strings. It starts false
        /// and, like the other statics, can be set from anywhere. It follows the VALUE naming but
        /// holds a flag rather than key text, so code that treats every VALUE member as a string
        /// key does not fit it.
        /// </summary>
        public static bool EKOPPLAVALUE = false;

        /// <summary>
        /// A second shared declaration, running to the semicolon after E_68200VVALUE. The first
        /// entries keep the ENV and VALUE pattern, with two exceptions. ELEDNINGTYP holds
        /// "EledningsTyp", and its VALUE partner holds "EledningsTypVALUE", built from that
        /// mixed-case literal rather than from the upper-case field name. EPROFILEVALUE starts as
        /// "Standard" instead of its own name. From E_61000VHOLEENV on, each ENV literal drops the
        /// ENV suffix: E_62020ENV holds "E_62020" while E_62020VALUE holds "E_62020VALUE". The two
        /// texts of such a pair differ by more than a swapped suffix.
        /// </summary>
        public static string
          ELEDNINGTYP = "EledningsTyp",
          ELEDNINGTYPENV = "ELEDNINGTYPENV",
          ELEDNINGTYPVALUE = "EledningsTypVALUE",

          ELENDNINGNUMMERENV = "ELENDNINGNUMMERENV",
          ELENDNINGNUMMERVALUE = "ELENDNINGNUMMERVALUE",

          EPROFILE = "EPROFILE",
          EPROFILEENV = "EPROFILEENV",
          EPROFILEVALUE = "Standard",


          ETEXTSTYLE = "ETEXTSTYLE",
          ETEXTSTYLEENV = "ETEXTSTYLEENV",
          ETEXTSTYLEVALUE = "ETEXTSTYLEVALUE",

          ESCALEFACTOR = "ESCALEFACTOR",
          ESCALEFACTORENV = "ESCALEFACTORENV",
          ESCALEFACTORVALUE = "ESCALEFACTORVALUE",

          ELTSCALEFACTOR = "ELTSCALEFACTOR",
          ELTSCALEFACTORENV = "ELTSCALEFACTORENV",
          ELTSCALEFACTORVALUE = "ELTSCALEFACTORVALUE",

          ELAYSTANDARD = "ELAYSTANDARD",
          ELAYSTANDARDENV = "ELAYSTANDARDENV",
          ELAYSTANDARDVALUE = "ELAYSTANDARDVALUE",

          ECOLTXTLENV = "ECOLTXTLENV",
          ECOLTXTLVALUE = "ECOLTXTLVALUE",




          //Specialpropertys
          E_61000VHOLEENV = "E_61000VHOLE",
          E_61000VHOLEVALUE = "E_61000VHOLEVALUE",

          E_60000VENV = "E_60000V",
          E_60000VVALUE = "E_60000VVALUE",

          E_610411ENV = "E_610411",
          E_610411VALUE = "E_610411VALUE",

          E_61000VENV = "E_61000V",
          E_61000VVALUE = "E_61000VVALUE",

          E_62020ENV = "E_62020",
          E_62020VALUE = "E_62020VALUE",

          E_62043ENV = "E_62043",
          E_62043VALUE = "E_62043VALUE",

          E_62051ENV = "E_62051",
          E_62051VALUE = "E_62051VALUE",

          E_62052ENV = "E_62052",
          E_62052VALUE = "E_62052VALUE",

          E_62081ENV = "E_62081",
          E_62081VALUE = "E_62081VALUE",

          E_62082ENV = "E_62082",
          E_62082VALUE = "E_62082VALUE",

          E_62088ENV = "E_62088",
          E_62088VALUE = "E_62088VALUE",

          E_63120ENV = "E_63120",
          E_63120VALUE = "E_63120VALUE",

          E_63121ENV = "E_63121",
          E_63121VALUE = "E_63121VALUE",

          E_63122ENV = "E_63122",
          E_63122VALUE = "E_63122VALUE",

          E_63123ENV = "E_63123",
          E_63123VALUE = "E_63123VALUE",

          E_63124ENV = "E_63124",
          E_63124VALUE = "E_63124VALUE",

          E_63151ENV = "E_63151",
          E_63151VALUE = "E_63151VALUE",

          E_63152ENV = "E_63152",
          E_63152VALUE = "E_63152VALUE",

          E_63181ENV = "E_63181",
          E_63181VALUE = "E_63181VALUE",

          E_63182ENV = "E_63182",
          E_63182VALUE = "E_63182VALUE",

          E_63183ENV = "E_63183",
          E_63183VALUE = "E_63183VALUE",

          E_63184ENV = "E_63184",
          E_63184VALUE = "E_63184VALUE",

          E_63185ENV = "E_63185",
          E_63185VALUE = "E_63185VALUE",

          E_63186ENV = "E_63186",
          E_63186VALUE = "E_63186VALUE",


          E_63220ENV = "E_63220",
          E_63220VALUE = "E_63220VALUE",

          E_63221ENV = "E_63221",
          E_63221VALUE = "E_63221VALUE",

          E_63222ENV = "E_63222",
          E_63222VALUE = "E_63222VALUE",

          E_63223ENV = "E_63223",
          E_63223VALUE = "E_63223VALUE",

          E_63224ENV = "E_63224",
          E_63224VALUE = "E_63224VALUE",

          E_63225ENV = "E_63225",
          E_63225VALUE = "E_63225VALUE",

          E_63243ENV = "E_63243",
          E_63243VALUE = "E_63243VALUE",

          E_63251ENV = "E_63251",
          E_63251VALUE = "E_63251VALUE",

          E_63252ENV = "E_63252",
          E_63252VALUE = "E_63252VALUE",

          E_63280ENV = "E_63280",
          E_63280VALUE = "E_63280VALUE",

          E_63282ENV = "E_63282",
          E_63282VALUE = "E_63282VALUE",

          E_63283ENV = "E_63283",
          E_63283VALUE = "E_63283VALUE",

          E_63284ENV = "E_63284",
          E_63284VALUE = "E_63284VALUE",

          E_63285ENV = "E_63285",
          E_63285VALUE = "E_63285VALUE",

          E_63286ENV = "E_63286",
          E_63286VALUE = "E_63286VALUE",

          E_63287ENV = "E_63287",
          E_63287VALUE = "E_63287VALUE",

          E_63288ENV = "E_63288",
          E_63288VALUE = "E_63288VALUE",


          E_63320ENV = "E_63320",
          E_63320VALUE = "E_63320VALUE",

          E_63321ENV = "E_63321",
          E_63321VALUE = "E_63321VALUE",

          E_63322ENV = "E_63322",
          E_63322VALUE = "E_63322VALUE",

          E_63323ENV = "E_63323",
          E_63323VALUE = "E_63323VALUE",

          E_63324ENV = "E_63324",
          E_63324VALUE = "E_63324VALUE",

          E_63325ENV = "E_63325",
          E_63325VALUE = "E_63325VALUE",

          E_63343ENV = "E_63343",
          E_63343VALUE = "E_63343VALUE",

          E_63351ENV = "E_63351",
          E_63351VALUE = "E_63351VALUE",

          E_63352ENV = "E_63352",
          E_63352VALUE = "E_63352VALUE",

          E_63380ENV = "E_63380",
          E_63380VALUE = "E_63380VALUE",

          E_63381ENV = "E_63381",
          E_63381VALUE = "E_63381VALUE",

          E_63382ENV = "E_63382",
          E_63382VALUE = "E_63382VALUE",

          E_63383ENV = "E_63383",
          E_63383VALUE = "E_63383VALUE",

          E_63384ENV = "E_63384",
          E_63384VALUE = "E_63384VALUE",

          E_63385ENV = "E_63385",
          E_63385VALUE = "E_63385VALUE",

          E_63386ENV = "E_63386",
          E_63386VALUE = "E_63386VALUE",

          E_63387ENV = "E_63387",
          E_63387VALUE = "E_63387VALUE",


          E_63420ENV = "E_63420",
          E_63420VALUE = "E_63420VALUE",

          E_63421ENV = "E_63421",
          E_63421VALUE = "E_63421VALUE",

          E_63422ENV = "E_63422",
          E_63422VALUE = "E_63422VALUE",

          E_63423ENV = "E_63423",
          E_63423VALUE = "E_63423VALUE",

          E_63424ENV = "E_63424",
          E_63424VALUE = "E_63424VALUE",

          E_63425ENV = "E_63425",
          E_63425VALUE = "E_63425VALUE",

          E_63443ENV = "E_63443",
          E_63443VALUE = "E_63443VALUE",

          E_63451ENV = "E_63451",
          E_63451VALUE = "E_63451VALUE",

          E_63452ENV = "E_63452",
          E_63452VALUE = "E_63452VALUE",

          E_63480ENV = "E_63480",
          E_63480VALUE = "E_63480VALUE",

          E_63481ENV = "E_63481",
          E_63481VALUE = "E_63481VALUE",

          E_63482ENV = "E_63482",
          E_63482VALUE = "E_63482VALUE",

          E_63483ENV = "E_63483",
          E_63483VALUE = "E_63483VALUE",

          E_63484ENV = "E_63484",
          E_63484VALUE = "E_63484VALUE",

          E_63485ENV = "E_63485",
          E_63485VALUE = "E_63485VALUE",

          E_63486ENV = "E_63486",
          E_63486VALUE = "E_63486VALUE",

          E_63487ENV = "E_63487",
          E_63487VALUE = "E_63487VALUE",



          E_64120ENV = "E_64120",
          E_64120VALUE = "E_64120VALUE",

          E_64121ENV = "E_64121",
          E_64121VALUE = "E_64121VALUE",

          E_64122ENV = "E_64122",
          E_64122VALUE = "E_64122VALUE",

          E_64123ENV = "E_64123",
          E_64123VALUE = "E_64123VALUE",

          E_64125ENV = "E_64125",
          E_64125VALUE = "E_64125VALUE",

          E_64151ENV = "E_64151",
          E_64151VALUE = "E_64151VALUE",

          E_64152ENV = "E_64152",
          E_64152VALUE = "E_64152VALUE",

          E_64181ENV = "E_64181",
          E_64181VALUE = "E_64181VALUE",

          E_64182ENV = "E_64182",
          E_64182VALUE = "E_64182VALUE",

          E_64183ENV = "E_64183",
          E_64183VALUE = "E_64183VALUE",

          E_64184ENV = "E_64184",
          E_64184VALUE = "E_64184VALUE",

          E_64185ENV = "E_64185",
          E_64185VALUE = "E_64185VALUE",

          E_64186ENV = "E_64186",
          E_64186VALUE = "E_64186VALUE",

          E_64187ENV = "E_64187",
          E_64187VALUE = "E_64187VALUE",

          E_64188ENV = "E_64188",
          E_64188VALUE = "E_64188VALUE",

          E_64320ENV = "E_64320",
          E_64320VALUE = "E_64320VALUE",

          E_64321ENV = "E_64321",
          E_64321VALUE = "E_64321VALUE",

          E_64322ENV = "E_64322",
          E_64322VALUE = "E_64322VALUE",

          E_64323ENV = "E_64323",
          E_64323VALUE = "E_64323VALUE",

          E_64324ENV = "E_64324",
          E_64324VALUE = "E_64324VALUE",


          E_64351ENV = "E_64351",
          E_64351VALUE = "E_64351VALUE",

          E_64352ENV = "E_64352",
          E_64352VALUE = "E_64352VALUE",

          E_64381ENV = "E_64381",
          E_64381VALUE = "E_64381VALUE",

          E_64382ENV = "E_64382",
          E_64382VALUE = "E_64382VALUE",

          E_64383ENV = "E_64383",
          E_64383VALUE = "E_64383VALUE",

          E_64384ENV = "E_64384",
          E_64384VALUE = "E_64384VALUE",

          E_64385ENV = "E_64385",
          E_64385VALUE = "E_64385VALUE",

          E_64386ENV = "E_64386",
          E_64386VALUE = "E_64386VALUE",

          E_64387ENV = "E_64387",
          E_64387VALUE = "E_64387VALUE",

          E_64388ENV = "E_64388",
          E_64388VALUE = "E_64388VALUE",

          E_64420ENV = "E_64420",
          E_64420VALUE = "E_64420VALUE",

          E_64421ENV = "E_64421",
          E_64421VALUE = "E_64421VALUE",

          E_64422ENV = "E_64422",
          E_64422VALUE = "E_64422VALUE",

          E_64423ENV = "E_64423",
          E_64423VALUE = "E_64423VALUE",

          E_64424ENV = "E_64424",
          E_64424VALUE = "E_64424VALUE",

          E_64451ENV = "E_64451",
          E_64451VALUE = "E_64451VALUE",

          E_64452ENV = "E_64452",
          E_64452VALUE = "E_64452VALUE",

          E_64480ENV = "E_64480",
          E_64480VALUE = "E_64480VALUE",

          E_64481ENV = "E_64481",
          E_64481VALUE = "E_64481VALUE",

          E_64482ENV = "E_64482",
          E_64482VALUE = "E_64482VALUE",

          E_64483ENV = "E_64483",
          E_64483VALUE = "E_64483VALUE",

          E_64484ENV = "E_64484",
          E_64484VALUE = "E_64484VALUE",

          E_64485ENV = "E_64485",
          E_64485VALUE = "E_64485VALUE",

          E_64486ENV = "E_64486",
          E_64486VALUE = "E_64486VALUE",

          E_64487ENV = "E_64487",
          E_64487VALUE = "E_64487VALUE",



          E_64620ENV = "E_64620",
          E_64620VALUE = "E_64620VALUE",

          E_64621ENV = "E_64621",
          E_64621VALUE = "E_64621VALUE",

          E_64622ENV = "E_64622",
          E_64622VALUE = "E_64622VALUE",

          E_64623ENV = "E_64623",
          E_64623VALUE = "E_64623VALUE",

          E_64624ENV = "E_64624",
          E_64624VALUE = "E_64624VALUE",

          E_64651ENV = "E_64651",
          E_64651VALUE = "E_64651VALUE",

          E_64652ENV = "E_64652",
          E_64652VALUE = "E_64652VALUE",

          E_64681ENV = "E_64681",
          E_64681VALUE = "E_64681VALUE",

          E_64682ENV = "E_64682",
          E_64682VALUE = "E_64682VALUE",

          E_64683ENV = "E_64683",
          E_64683VALUE = "E_64683VALUE",

          E_64684ENV = "E_64684",
          E_64684VALUE = "E_64684VALUE",

          E_64685ENV = "E_64685",
          E_64685VALUE = "E_64685VALUE",

          E_64686ENV = "E_64686",
          E_64686VALUE = "E_64686VALUE",

          E_64687ENV = "E_64687",
          E_64687VALUE = "E_64687VALUE",


          E_68120ENV = "E_68120",
          E_68120VALUE = "E_68120VALUE",

          E_68121ENV = "E_68121",
          E_68121VALUE = "E_68121VALUE",

          E_68122ENV = "E_68122",
          E_68122VALUE = "E_68122VALUE",

          E_68123ENV = "E_68123",
          E_68123VALUE = "E_68123VALUE",

          E_68124ENV = "E_68124",
          E_68124VALUE = "E_68124VALUE",

          E_68151ENV = "E_68151",
          E_68151VALUE = "E_68151VALUE",

          E_68152ENV = "E_68152",
          E_68152VALUE = "E_68152VALUE",


          E_68181ENV = "E_68181",
          E_68181VALUE = "E_68181VALUE",

          E_68182ENV = "E_68182",
          E_68182VALUE = "E_68182VALUE",

          E_68183ENV = "E_68183",
          E_68183VALUE = "E_68183VALUE",

          E_68184ENV = "E_68184",
          E_68184VALUE = "E_68184VALUE",

          E_68185ENV = "E_68185",
          E_68185VALUE = "E_68185VALUE",

          E_68186ENV = "E_68186",
          E_68186VALUE = "E_68186VALUE",

          E_68187ENV = "E_68187",
          E_68187VALUE = "E_68187VALUE",




          E_68220ENV = "E_68220",
          E_68220VALUE = "E_68220VALUE",

          E_68221ENV = "E_68221",
          E_68221VALUE = "E_68221VALUE",

          E_68222ENV = "E_68222",
          E_68222VALUE = "E_68222VALUE",

          E_68223ENV = "E_68223",
          E_68223VALUE = "E_68223VALUE",

          E_68224ENV = "E_68224",
          E_68224VALUE = "E_68224VALUE",

          E_68251ENV = "E_68251",
          E_68251VALUE = "E_68251VALUE",

          E_68252ENV = "E_68252",
          E_68252VALUE = "E_68252VALUE",

          E_68281ENV = "E_68281",
          E_68281VALUE = "E_68281VALUE",

          E_68282ENV = "E_68282",
          E_68282VALUE = "E_68282VALUE",

          E_68283ENV = "E_68283",
          E_68283VALUE = "E_68283VALUE",

          E_68284ENV = "E_68284",
          E_68284VALUE = "E_68284VALUE",

          E_68285ENV = "E_68285",
          E_68285VALUE = "E_68285VALUE",

          E_68286ENV = "E_68286",
          E_68286VALUE = "E_68286VALUE",

          E_68287ENV = "E_68287",
          E_68287VALUE = "E_68287VALUE",

          E_69020ENV = "E_69020",
          E_69020VALUE = "E_69020VALUE",

          E_69021ENV = "E_69021",
          E_69021VALUE = "E_69021VALUE",

          E_69022ENV = "E_69022",
          E_69022VALUE = "E_69022VALUE",

          E_69023ENV = "E_69023",
          E_69023VALUE = "E_69023VALUE",

          E_69024ENV = "E_69024",
          E_69024VALUE = "E_69024VALUE",

          E_69051ENV = "E_69051",
          E_69051VALUE = "E_69051VALUE",

          E_69052ENV = "E_69052",
          E_69052VALUE = "E_69052VALUE",


          E_69081ENV = "E_69081",
          E_69081VALUE = "E_69081VALUE",

          E_69082ENV = "E_69082",
          E_69082VALUE = "E_69082VALUE",

          E_69083ENV = "E_69083",
          E_69083VALUE = "E_69083VALUE",

          E_69084ENV = "E_69084",
          E_69084VALUE = "E_69084VALUE",

          E_69085ENV = "E_69085",
          E_69085VALUE = "E_69085VALUE",

          E_69086ENV = "E_69086",
          E_69086VALUE = "E_69086VALUE",

          //60
          E_62000VENV = "E_62000V",
          E_62000VVALUE = "E_62000VVALUE",

          //63
          E_63100VENV = "E_63100V",
          E_63100VVALUE = "E_63100VVALUE",

          E_63200VENV = "E_63200V",
          E_63200VVALUE = "E_63200VVALUE",

          E_63300VENV = "E_63300V",
          E_63300VVALUE = "E_63300VVALUE",

          E_63400VENV = "E_63400V",
          E_63400VVALUE = "E_63400VVALUE",

          //64
          E_64100VENV = "E_64100V",
          E_64100VVALUE = "E_64100VVALUE",

          E_64300VENV = "E_64300V",
          E_64300VVALUE = "E_64300VVALUE",

          E_64400VENV = "E_64400V",
          E_64400VVALUE = "E_64400VVALUE",

          E_64600VENV = "E_64600V",
          E_64600VVALUE = "E_64600VVALUE",

          //68
          E_68100VENV = "E_68100V",
          E_68100VVALUE = "E_68100VVALUE",

          E_68200VENV = "E_68200V",
          E_68200VVALUE = "E_68200VVALUE";



        // Default för SysLinjetyp
        public static string LayCol600ENV = "LayCol600ENV";
        /// <summary>
        /// LayCol600 is the only pair that uses the number 600; no other prefix pairs with it. As
        /// elsewhere in this part of the class, the VALUE text is the ENV text with its ending
        /// changed, so "LayCol600ENV" pairs with "LayCol600VALUE". A caller that builds one key
        /// from the other by swapping that ending lands on the right literal.
        /// </summary>
        public static string LayCol600VALUE = "LayCol600VALUE";

        /// <summary>
        /// The 610 keys are a smaller set than the 620 and later families: LayLT, LayCol, SysLT,
        /// SysLT with R, SysLTKB, SysCol and SysLTW. There is no SysName, LayDetD or LayColD pair.
        /// Code that reuses one member list for every family number finds no field for those three
        /// prefixes under 610.
        /// </summary>
        public static string LayLT610ENV = "LayLT610ENV";
        public static string LayLT610VALUE = "LayLT610VALUE";

        public static string LayCol610ENV = "LayCol610ENV";
        public static string LayCol610VALUE = "LayCol610VALUE";

        /// <summary>
        /// Here each literal again equals its field name. Renaming SysLT610ENV with a refactoring
        /// tool changes only the identifier; the key text "SysLT610ENV" stays the same, so entries
        /// already written under it still match. Editing the literal does the opposite: the key
        /// text changes and entries under the old text no longer match it.
        /// </summary>
        public static string SysLT610ENV = "SysLT610ENV";
        public static string SysLT610VALUE = "SysLT610VALUE";

        /// <summary>
        /// The R marker sits between the number and the ENV or VALUE ending, giving "SysLT610RENV"
        /// and "SysLT610RVALUE". Appending R to a finished key gives "SysLT610ENVR", which no field
        /// holds. Every R key in the class puts the R in this same middle place.
        /// </summary>
        public static string SysLT610RENV = "SysLT610RENV";
        public static string SysLT610RVALUE = "SysLT610RVALUE";

        /// <summary>
        /// SysLTKB is used only with 610. KB sits after SysLT and before the number, so
        /// "SysLTKB610ENV" is a separate key from "SysLT610ENV", not a variant of it. A prefix
        /// match on "SysLT" catches both, along with every SysLTW key; only an exact comparison
        /// separates them.
        /// </summary>
        public static string SysLTKB610ENV = "SysLTKB610ENV";
        public static string SysLTKB610VALUE = "SysLTKB610VALUE";

        /// <summary>
        /// SysCol610 keeps the ENV and VALUE pairing. It is set once from its literal when the
        /// class is first touched, and nothing in this class assigns it again.
        /// </summary>
        public static string SysCol610ENV = "SysCol610ENV";
        public static string SysCol610VALUE = "SysCol610VALUE";

        /// <summary>
        /// SysLTW610 closes the 610 set. Unlike the 620 and later bases, 610 has a single SysLTW
        /// pair; there is no SysLTW6101 anywhere in the class.
        /// </summary>
        public static string SysLTW610ENV = "SysLTW610ENV";
        public static string SysLTW610VALUE = "SysLTW610VALUE";

        // Default för SysLinjetyp
        public static string SysName620ENV = "SysName620ENV";
        /// <summary>
        /// SysName620VALUE opens the 620 base group. It holds ten pairs in this order: SysName,
        /// SysLTW6201, LayDetD, LayColD, LayCol, LayLT, SysLT, SysLT with R, SysCol and SysLTW. The
        /// same ten-pair layout repeats for bases 631, 632, 633, 634, 641, 643, 644, 646, 681 and
        /// 682. The 620 family itself has eleven groups: 620, 6201 to 6209, and 62010.
        /// </summary>
        public static string SysName620VALUE = "SysName620VALUE";

        /// <summary>
        /// The SysLTW key for the 6201 number is declared here in the 620 base group, not with the
        /// other 6201 keys below, and the 6201 group has no SysLTW pair of its own. Anyone
        /// collecting every 6201 key has to look here as well. The same split holds for 6311, 6321,
        /// 6331, 6341, 6411, 6431, 6441, 6461, 6811 and 6821.
        /// </summary>
        public static string SysLTW6201ENV = "SysLTW6201ENV";
        public static string SysLTW6201VALUE = "SysLTW6201VALUE";

        /// <summary>
        /// LayDetD, LayColD and LayCol are three separate prefixes. "LayDetD620ENV" and
        /// "LayColD620ENV" differ in several letters, but "LayColD620ENV" and "LayCol620ENV" differ
        /// only by the D. A one-letter slip at a call site still compiles and reads a different key
        /// that exists.
        /// </summary>
        public static string LayDetD620ENV = "LayDetD620ENV";
        public static string LayDetD620VALUE = "LayDetD620VALUE";

        public static string LayColD620ENV = "LayColD620ENV";
        public static string LayColD620VALUE = "LayColD620VALUE";

        public static string LayCol620ENV = "LayCol620ENV";
        public static string LayCol620VALUE = "LayCol620VALUE";

        public static string LayLT620ENV = "LayLT620ENV";
        public static string LayLT620VALUE = "LayLT620VALUE";

        // Default för SysLinjetyp
        public static string SysLT620ENV = "SysLT620ENV";
        public static string SysLT620VALUE = "SysLT620VALUE";

        // Default för radie for syslinetype
        public static string SysLT620RENV = "SysLT620RENV";
        /// <summary>
        /// SysLT620RVALUE completes the R pair for 620. Every number that has a SysLT pair also has
        /// an R pair right after it, from 610 through 68210 and across the 660 series in the first
        /// declaration.
        /// </summary>
        public static string SysLT620RVALUE = "SysLT620RVALUE";

        public static string SysCol620ENV = "SysCol620ENV";
        public static string SysCol620VALUE = "SysCol620VALUE";

        /// <summary>
        /// The 620 base ends with its own SysLTW pair, so this group holds two SysLTW pairs, 620
        /// and 6201. Each of the groups 6202 to 62010 holds exactly one. Counting SysLTW keys per
        /// family therefore gives eleven, even though the 6201 group shows none.
        /// </summary>
        public static string SysLTW620ENV = "SysLTW620ENV";
        public static string SysLTW620VALUE = "SysLTW620VALUE";

        // Default för SysLinjetyp
        public static string SysName6201ENV = "SysName6201ENV";
        /// <summary>
        /// The 6201 group has eight pairs and no SysLTW pair; its SysLTW key is in the 620 group
        /// above. Its order (SysName, then LayDetD, LayColD, LayCol, LayLT, SysLT, SysLT with R and
        /// SysCol) matches the base group. From 6202 on, LayCol comes before LayDetD. The order has
        /// no effect, because each field is read by name, never by position.
        /// </summary>
        public static string SysName6201VALUE = "SysName6201VALUE";

        public static string LayDetD6201ENV = "LayDetD6201ENV";
        public static string LayDetD6201VALUE = "LayDetD6201VALUE";

        public static string LayColD6201ENV = "LayColD6201ENV";
        public static string LayColD6201VALUE = "LayColD6201VALUE";

        public static string LayCol6201ENV = "LayCol6201ENV";
        public static string LayCol6201VALUE = "LayCol6201VALUE";

        public static string LayLT6201ENV = "LayLT6201ENV";
        public static string LayLT6201VALUE = "LayLT6201VALUE";

        // Default för SysLinjetyp
        public static string SysLT6201ENV = "SysLT6201ENV";
        public static string SysLT6201VALUE = "SysLT6201VALUE";

        // Default för radie for syslinetype
        public static string SysLT6201RENV = "SysLT6201RENV";
        public static string SysLT6201RVALUE = "SysLT6201RVALUE";

        /// <summary>
        /// SysCol6201 is the last pair of this group. The group is one pair shorter than the 6202
        /// to 62010 groups, which all close with a SysLTW pair. It holds sixteen string fields
        /// against their eighteen.
        /// </summary>
        public static string SysCol6201ENV = "SysCol6201ENV";
        public static string SysCol6201VALUE = "SysCol6201VALUE";

        // Default för SysLinjetyp6202
        public static string SysName6202ENV = "SysName6202ENV";
        /// <summary>
        /// From 6202 on, each numbered group has nine pairs: SysName, LayCol, LayDetD, LayColD,
        /// LayLT, SysLT, SysLT with R, SysCol and SysLTW. Each key joins prefix, number and ending,
        /// so "LayCol" + "6202" + "ENV" gives "LayCol6202ENV", the exact literal held. Each group
        /// has eighteen string fields.
        /// </summary>
        public static string SysName6202VALUE = "SysName6202VALUE";

        public static string LayCol6202ENV = "LayCol6202ENV";
        public static string LayCol6202VALUE = "LayCol6202VALUE";

        public static string LayDetD6202ENV = "LayDetD6202ENV";
        public static string LayDetD6202VALUE = "LayDetD6202VALUE";

        public static string LayColD6202ENV = "LayColD6202ENV";
        public static string LayColD6202VALUE = "LayColD6202VALUE";

        public static string LayLT6202ENV = "LayLT6202ENV";
        public static string LayLT6202VALUE = "LayLT6202VALUE";

        // Default för SysLinjetyp
        public static string SysLT6202ENV = "SysLT6202ENV";
        public static string SysLT6202VALUE = "SysLT6202VALUE";

        // Default för radie for syslinetype
        public static string SysLT6202RENV = "SysLT6202RENV";
        public static string SysLT6202RVALUE = "SysLT6202RVALUE";

        /// <summary>
        /// SysCol6202 and the SysLTW pair after it are the last two of this group. Every VALUE
        /// literal here, such as "SysCol6202VALUE", is the matching ENV literal with ENV replaced
        /// by VALUE, so either key can be derived from the other.
        /// </summary>
        public static string SysCol6202ENV = "SysCol6202ENV";
        public static string SysCol6202VALUE = "SysCol6202VALUE";


        // Default för Sysscale i linetype
        public static string SysLTW6202ENV = "SysLTW6202ENV";
        /// <summary>
        /// SysLTW6202VALUE holds its own name. The field is static and not readonly, so an
        /// assignment anywhere changes the text that every later reader gets. Readers that copied
        /// the old text into a local keep the old one.
        /// </summary>
        public static string SysLTW6202VALUE = "SysLTW6202VALUE";

        // Default för SysLinjetyp6203
        public static string SysName6203ENV = "SysName6203ENV";
        /// <summary>
        /// The 6203 group repeats the 6202 layout with 3 in place of 2. Each ENV literal equals its
        /// field name, so searching the code for "SysName6203ENV" finds both this declaration and
        /// any place that writes the key as raw text instead of using the field.
        /// </summary>
        public static string SysName6203VALUE = "SysName6203VALUE";

        public static string LayCol6203ENV = "LayCol6203ENV";
        public static string LayCol6203VALUE = "LayCol6203VALUE";

        public static string LayDetD6203ENV = "LayDetD6203ENV";
        public static string LayDetD6203VALUE = "LayDetD6203VALUE";

        public static string LayColD6203ENV = "LayColD6203ENV";
        public static string LayColD6203VALUE = "LayColD6203VALUE";

        public static string LayLT6203ENV = "LayLT6203ENV";
        public static string LayLT6203VALUE = "LayLT6203VALUE";

        // Default för SysLinjetyp
        public static string SysLT6203ENV = "SysLT6203ENV";
        public static string SysLT6203VALUE = "SysLT6203VALUE";

        // Default för radie for syslinetype
        public static string SysLT6203RENV = "SysLT6203RENV";
        public static string SysLT6203RVALUE = "SysLT6203RVALUE";

        public static string SysCol6203ENV = "SysCol6203ENV";
        public static string SysCol6203VALUE = "SysCol6203VALUE";



        // Default för sysscale i linetype
        public static string SysLTW6203ENV = "SysLTW6203ENV";
        /// <summary>
        /// SysLTW6203 closes the 6203 group. Its initial text is its own name, "SysLTW6203VALUE",
        /// not a number or style. Any code that reads it expecting a measure gets that name text
        /// unless something has assigned it first.
        /// </summary>
        public static string SysLTW6203VALUE = "SysLTW6203VALUE";

        // Default för SysLinjetyp6204
        public static string SysName6204ENV = "SysName6204ENV";
        /// <summary>
        /// The nine-pair shape again, for 6204. The number is part of the key text, not a separate
        /// argument, and the class offers no lookup by number. Code that wants the SysCol key for
        /// 6204 must name SysCol6204ENV directly or build "SysCol" + "6204" + "ENV" itself.
        /// </summary>
        public static string SysName6204VALUE = "SysName6204VALUE";

        public static string LayCol6204ENV = "LayCol6204ENV";
        public static string LayCol6204VALUE = "LayCol6204VALUE";

        public static string LayDetD6204ENV = "LayDetD6204ENV";
        public static string LayDetD6204VALUE = "LayDetD6204VALUE";

        public static string LayColD6204ENV = "LayColD6204ENV";
        public static string LayColD6204VALUE = "LayColD6204VALUE";

        public static string LayLT6204ENV = "LayLT6204ENV";
        public static string LayLT6204VALUE = "LayLT6204VALUE";

        // Default för SysLinjetyp
        public static string SysLT6204ENV = "SysLT6204ENV";
        public static string SysLT6204VALUE = "SysLT6204VALUE";

        // Default för radie for syslinetype
        public static string SysLT6204RENV = "SysLT6204RENV";
        public static string SysLT6204RVALUE = "SysLT6204RVALUE";

        public static string SysCol6204ENV = "SysCol6204ENV";
        public static string SysCol6204VALUE = "SysCol6204VALUE";


        // Default för sysscale i linetype
        public static string SysLTW6204ENV = "SysLTW6204ENV";
        public static string SysLTW6204VALUE = "SysLTW6204VALUE";

        // Default för SysLinjetyp6205
        public static string SysName6205ENV = "SysName6205ENV";
        /// <summary>
        /// The 6205 keys: SysName, LayCol, LayDetD, LayColD, LayLT, SysLT, SysLT with R, SysCol and
        /// SysLTW, each with an ENV and a VALUE field, eighteen in all. Nothing inside this class
        /// reads any of them; Get takes whatever key string its caller passes.
        /// </summary>
        public static string SysName6205VALUE = "SysName6205VALUE";

        public static string LayCol6205ENV = "LayCol6205ENV";
        public static string LayCol6205VALUE = "LayCol6205VALUE";

        public static string LayDetD6205ENV = "LayDetD6205ENV";
        public static string LayDetD6205VALUE = "LayDetD6205VALUE";

        public static string LayColD6205ENV = "LayColD6205ENV";
        public static string LayColD6205VALUE = "LayColD6205VALUE";

        public static string LayLT6205ENV = "LayLT6205ENV";
        public static string LayLT6205VALUE = "LayLT6205VALUE";

        // Default för SysLinjetyp
        public static string SysLT6205ENV = "SysLT6205ENV";
        public static string SysLT6205VALUE = "SysLT6205VALUE";

        // Default för radie for syslinetype
        public static string SysLT6205RENV = "SysLT6205RENV";
        public static string SysLT6205RVALUE = "SysLT6205RVALUE";

        public static string SysCol6205ENV = "SysCol6205ENV";
        public static string SysCol6205VALUE = "SysCol6205VALUE";


        // Default för sysscale i linetype
        public static string SysLTW6205ENV = "SysLTW6205ENV";
        public static string SysLTW6205VALUE = "SysLTW6205VALUE";

        // Default för SysLinjetyp6206
        public static string SysName6206ENV = "SysName6206ENV";
        /// <summary>
        /// 6206 repeats the pattern. Each pair declares two fields, one per ending. A new prefix
        /// added to a group needs both, or callers can name only one of its two keys.
        /// </summary>
        public static string SysName6206VALUE = "SysName6206VALUE";

        public static string LayCol6206ENV = "LayCol6206ENV";
        public static string LayCol6206VALUE = "LayCol6206VALUE";

        public static string LayDetD6206ENV = "LayDetD6206ENV";
        public static string LayDetD6206VALUE = "LayDetD6206VALUE";

        public static string LayColD6206ENV = "LayColD6206ENV";
        public static string LayColD6206VALUE = "LayColD6206VALUE";

        public static string LayLT6206ENV = "LayLT6206ENV";
        public static string LayLT6206VALUE = "LayLT6206VALUE";

        // Default för SysLinjetyp
        public static string SysLT6206ENV = "SysLT6206ENV";
        public static string SysLT6206VALUE = "SysLT6206VALUE";

        // Default för radie for syslinetype
        public static string SysLT6206RENV = "SysLT6206RENV";
        public static string SysLT6206RVALUE = "SysLT6206RVALUE";

        public static string SysCol6206ENV = "SysCol6206ENV";
        public static string SysCol6206VALUE = "SysCol6206VALUE";


        // Default för sysscale i linetype
        public static string SysLTW6206ENV = "SysLTW6206ENV";
        public static string SysLTW6206VALUE = "SysLTW6206VALUE";

        // Default för SysLinjetyp6207
        public static string SysName6207ENV = "SysName6207ENV";
        /// <summary>
        /// The 6207 group. The key texts differ by case as well as by letter: "SysName6207ENV" and
        /// "SYSNAME6207ENV" are different strings. Whether a lookup treats them alike depends on
        /// how the bag compares keys.
        /// </summary>
        public static string SysName6207VALUE = "SysName6207VALUE";

        public static string LayCol6207ENV = "LayCol6207ENV";
        public static string LayCol6207VALUE = "LayCol6207VALUE";

        public static string LayDetD6207ENV = "LayDetD6207ENV";
        public static string LayDetD6207VALUE = "LayDetD6207VALUE";

        public static string LayColD6207ENV = "LayColD6207ENV";
        public static string LayColD6207VALUE = "LayColD6207VALUE";

        public static string LayLT6207ENV = "LayLT6207ENV";
        public static string LayLT6207VALUE = "LayLT6207VALUE";

        // Default för SysLinjetyp
        public static string SysLT6207ENV = "SysLT6207ENV";
        public static string SysLT6207VALUE = "SysLT6207VALUE";

        // Default för radie for syslinetype
        public static string SysLT6207RENV = "SysLT6207RENV";
        public static string SysLT6207RVALUE = "SysLT6207RVALUE";

        public static string SysCol6207ENV = "SysCol6207ENV";
        public static string SysCol6207VALUE = "SysCol6207VALUE";

        // Default för sysscale i linetype
        public static string SysLTW6207ENV = "SysLTW6207ENV";
        public static string SysLTW6207VALUE = "SysLTW6207VALUE";

        // Default för SysLinjetyp6208
        public static string SysName6208ENV = "SysName6208ENV";
        /// <summary>
        /// The 6208 group, third from last in the 620 family. The family numbers run 620, 6201 to
        /// 6209, then 62010: eleven groups, the same count as the 660 series in the first
        /// declaration.
        /// </summary>
        public static string SysName6208VALUE = "SysName6208VALUE";

        public static string LayCol6208ENV = "LayCol6208ENV";
        public static string LayCol6208VALUE = "LayCol6208VALUE";

        public static string LayDetD6208ENV = "LayDetD6208ENV";
        public static string LayDetD6208VALUE = "LayDetD6208VALUE";

        public static string LayColD6208ENV = "LayColD6208ENV";
        public static string LayColD6208VALUE = "LayColD6208VALUE";

        public static string LayLT6208ENV = "LayLT6208ENV";
        public static string LayLT6208VALUE = "LayLT6208VALUE";

        // Default för SysLinjetyp
        public static string SysLT6208ENV = "SysLT6208ENV";
        public static string SysLT6208VALUE = "SysLT6208VALUE";

        // Default för radie for syslinetype
        public static string SysLT6208RENV = "SysLT6208RENV";
        public static string SysLT6208RVALUE = "SysLT6208RVALUE";

        public static string SysCol6208ENV = "SysCol6208ENV";
        public static string SysCol6208VALUE = "SysCol6208VALUE";

        // Default för sysscale i linetype
        public static string SysLTW6208ENV = "SysLTW6208ENV";
        public static string SysLTW6208VALUE = "SysLTW6208VALUE";

        // Default för SysLinjetyp6209
        public static string SysName6209ENV = "SysName6209ENV";
        /// <summary>
        /// The 6209 group. Nothing here ties the 6209 pairs together except the shared number in
        /// their names; there is no array or table of them, so each key must be named on its own.
        /// </summary>
        public static string SysName6209VALUE = "SysName6209VALUE";

        public static string LayCol6209ENV = "LayCol6209ENV";
        public static string LayCol6209VALUE = "LayCol6209VALUE";

        public static string LayDetD6209ENV = "LayDetD6209ENV";
        public static string LayDetD6209VALUE = "LayDetD6209VALUE";

        public static string LayColD6209ENV = "LayColD6209ENV";
        public static string LayColD6209VALUE = "LayColD6209VALUE";

        public static string LayLT6209ENV = "LayLT6209ENV";
        public static string LayLT6209VALUE = "LayLT6209VALUE";

        // Default för SysLinjetyp
        public static string SysLT6209ENV = "SysLT6209ENV";
        public static string SysLT6209VALUE = "SysLT6209VALUE";

        // Default för radie for syslinetype
        public static string SysLT6209RENV = "SysLT6209RENV";
        public static string SysLT6209RVALUE = "SysLT6209RVALUE";

        public static string SysCol6209ENV = "SysCol6209ENV";
        public static string SysCol6209VALUE = "SysCol6209VALUE";

        // Default för sysscale i linetype
        public static string SysLTW6209ENV = "SysLTW6209ENV";
        public static string SysLTW6209VALUE = "SysLTW6209VALUE";

        // Default för SysLinjetyp620
        public static string SysName62010ENV = "SysName62010ENV";
        /// <summary>
        /// The tenth numbered group takes the suffix 62010, "620" joined to "10". No 6201 group
        /// ends in a trailing 0, so these keys stay distinct from the 6201 keys: "SysName62010ENV"
        /// and "SysName6201ENV" differ by the digit before ENV. A prefix match on "SysName6201",
        /// however, catches both.
        /// </summary>
        public static string SysName62010VALUE = "SysName62010VALUE";

        public static string LayCol62010ENV = "LayCol62010ENV";
        public static string LayCol62010VALUE = "LayCol62010VALUE";

        public static string LayDetD62010ENV = "LayDetD62010ENV";
        public static string LayDetD62010VALUE = "LayDetD62010VALUE";

        public static string LayColD62010ENV = "LayColD62010ENV";
        public static string LayColD62010VALUE = "LayColD62010VALUE";

        public static string LayLT62010ENV = "LayLT62010ENV";
        public static string LayLT62010VALUE = "LayLT62010VALUE";

        // Default för SysLinjetyp
        public static string SysLT62010ENV = "SysLT62010ENV";
        public static string SysLT62010VALUE = "SysLT62010VALUE";

        // Default för radie for syslinetype
        public static string SysLT62010RENV = "SysLT62010RENV";
        public static string SysLT62010RVALUE = "SysLT62010RVALUE";

        public static string SysCol62010ENV = "SysCol62010ENV";
        public static string SysCol62010VALUE = "SysCol62010VALUE";

        public static string SysLTW62010ENV = "SysLTW62010ENV";
        /// <summary>
        /// SysLTW62010VALUE ends the 620 family. The 631 family that follows uses the same layout
        /// under a different base number, so no key text is shared between the two families.
        /// </summary>
        public static string SysLTW62010VALUE = "SysLTW62010VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName631ENV = "SysName631ENV";
        /// <summary>
        /// The 631 base group matches the 620 base: ten pairs, with SysLTW6311 placed right after
        /// SysName. The base numbers 620, 631, 632, 633, 634, 641, 643, 644, 646, 681 and 682 also
        /// appear in the SYSTEM_ keys of the first declaration. Those have no 610 entry, just as
        /// the 610 set here has no SysName.
        /// </summary>
        public static string SysName631VALUE = "SysName631VALUE";

        public static string SysLTW6311ENV = "SysLTW6311ENV";
        /// <summary>
        /// SysLTW6311 belongs to the 6311 number but is declared in the 631 base group, and the
        /// 6311 group below has no SysLTW pair. Declaration order has no effect on the literals, so
        /// where the field sits in the class changes nothing a caller sees.
        /// </summary>
        public static string SysLTW6311VALUE = "SysLTW6311VALUE";

        public static string LayDetD631ENV = "LayDetD631ENV";
        public static string LayDetD631VALUE = "LayDetD631VALUE";

        public static string LayColD631ENV = "LayColD631ENV";
        public static string LayColD631VALUE = "LayColD631VALUE";

        public static string LayCol631ENV = "LayCol631ENV";
        public static string LayCol631VALUE = "LayCol631VALUE";

        public static string LayLT631ENV = "LayLT631ENV";
        public static string LayLT631VALUE = "LayLT631VALUE";

        // Default för SysLinjetyp
        public static string SysLT631ENV = "SysLT631ENV";
        public static string SysLT631VALUE = "SysLT631VALUE";

        // Default för radie for syslinetype
        public static string SysLT631RENV = "SysLT631RENV";
        public static string SysLT631RVALUE = "SysLT631RVALUE";

        public static string SysCol631ENV = "SysCol631ENV";
        public static string SysCol631VALUE = "SysCol631VALUE";

        public static string SysLTW631ENV = "SysLTW631ENV";
        public static string SysLTW631VALUE = "SysLTW631VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6311ENV = "SysName6311ENV";
        /// <summary>
        /// Eight pairs for 6311, ending with SysCol, in the same order as 6201: LayDetD, LayColD
        /// and LayCol come straight after SysName. A prefix match on "SysName631" catches this key,
        /// the base key "SysName631ENV" and all the 6312 to 63110 name keys.
        /// </summary>
        public static string SysName6311VALUE = "SysName6311VALUE";

        public static string LayDetD6311ENV = "LayDetD6311ENV";
        public static string LayDetD6311VALUE = "LayDetD6311VALUE";

        public static string LayColD6311ENV = "LayColD6311ENV";
        public static string LayColD6311VALUE = "LayColD6311VALUE";

        public static string LayCol6311ENV = "LayCol6311ENV";
        public static string LayCol6311VALUE = "LayCol6311VALUE";

        public static string LayLT6311ENV = "LayLT6311ENV";
        public static string LayLT6311VALUE = "LayLT6311VALUE";

        // Default för SysLinjetyp
        public static string SysLT6311ENV = "SysLT6311ENV";
        public static string SysLT6311VALUE = "SysLT6311VALUE";

        // Default för radie for syslinetype
        public static string SysLT6311RENV = "SysLT6311RENV";
        public static string SysLT6311RVALUE = "SysLT6311RVALUE";

        public static string SysCol6311ENV = "SysCol6311ENV";
        public static string SysCol6311VALUE = "SysCol6311VALUE";

        // Default för Systemlinetype 632
        public static string SysName6312ENV = "SysName6312ENV";
        /// <summary>
        /// Keys for 6312: nine pairs from SysName to SysLTW, with LayCol before LayDetD. Every
        /// field in the group carries 6312 in its name and its text, which is the number to go by.
        /// </summary>
        public static string SysName6312VALUE = "SysName6312VALUE";

        public static string LayCol6312ENV = "LayCol6312ENV";
        public static string LayCol6312VALUE = "LayCol6312VALUE";

        public static string LayDetD6312ENV = "LayDetD6312ENV";
        public static string LayDetD6312VALUE = "LayDetD6312VALUE";

        public static string LayColD6312ENV = "LayColD6312ENV";
        public static string LayColD6312VALUE = "LayColD6312VALUE";

        public static string LayLT6312ENV = "LayLT6312ENV";
        public static string LayLT6312VALUE = "LayLT6312VALUE";

        // Default för SysLinjetyp
        public static string SysLT6312ENV = "SysLT6312ENV";
        public static string SysLT6312VALUE = "SysLT6312VALUE";

        // Default för radie for syslinetype
        public static string SysLT6312RENV = "SysLT6312RENV";
        public static string SysLT6312RVALUE = "SysLT6312RVALUE";

        public static string SysCol6312ENV = "SysCol6312ENV";
        public static string SysCol6312VALUE = "SysCol6312VALUE";

        public static string SysLTW6312ENV = "SysLTW6312ENV";
        public static string SysLTW6312VALUE = "SysLTW6312VALUE";

        // Default för SysLinjetyp6313
        public static string SysName6313ENV = "SysName6313ENV";
        /// <summary>
        /// The 6313 group. For each prefix the VALUE literal ends in VALUE where the ENV literal
        /// ends in ENV, so "LayLT6313ENV" and "LayLT6313VALUE" are the two texts for LayLT in this
        /// group.
        /// </summary>
        public static string SysName6313VALUE = "SysName6313VALUE";

        public static string LayCol6313ENV = "LayCol6313ENV";
        public static string LayCol6313VALUE = "LayCol6313VALUE";

        public static string LayDetD6313ENV = "LayDetD6313ENV";
        public static string LayDetD6313VALUE = "LayDetD6313VALUE";

        public static string LayColD6313ENV = "LayColD6313ENV";
        public static string LayColD6313VALUE = "LayColD6313VALUE";

        public static string LayLT6313ENV = "LayLT6313ENV";
        public static string LayLT6313VALUE = "LayLT6313VALUE";

        // Default för SysLinjetyp
        public static string SysLT6313ENV = "SysLT6313ENV";
        public static string SysLT6313VALUE = "SysLT6313VALUE";

        // Default för radie for syslinetype
        public static string SysLT6313RENV = "SysLT6313RENV";
        public static string SysLT6313RVALUE = "SysLT6313RVALUE";

        public static string SysCol6313ENV = "SysCol6313ENV";
        public static string SysCol6313VALUE = "SysCol6313VALUE";

        public static string SysLTW6313ENV = "SysLTW6313ENV";
        public static string SysLTW6313VALUE = "SysLTW6313VALUE";

        // Default för Systemlinetype 634
        public static string SysName6314ENV = "SysName6314ENV";
        /// <summary>
        /// Keys for 6314, nine pairs. All the fields are public, so any assembly that references
        /// this one can read or overwrite them; the class sets no limit on writes.
        /// </summary>
        public static string SysName6314VALUE = "SysName6314VALUE";

        public static string LayCol6314ENV = "LayCol6314ENV";
        public static string LayCol6314VALUE = "LayCol6314VALUE";

        public static string LayDetD6314ENV = "LayDetD6314ENV";
        public static string LayDetD6314VALUE = "LayDetD6314VALUE";

        public static string LayColD6314ENV = "LayColD6314ENV";
        public static string LayColD6314VALUE = "LayColD6314VALUE";

        public static string LayLT6314ENV = "LayLT6314ENV";
        public static string LayLT6314VALUE = "LayLT6314VALUE";

        // Default för SysLinjetyp
        public static string SysLT6314ENV = "SysLT6314ENV";
        public static string SysLT6314VALUE = "SysLT6314VALUE";

        // Default för radie for syslinetype
        public static string SysLT6314RENV = "SysLT6314RENV";
        public static string SysLT6314RVALUE = "SysLT6314RVALUE";

        public static string SysCol6314ENV = "SysCol6314ENV";
        public static string SysCol6314VALUE = "SysCol6314VALUE";

        public static string SysLTW6314ENV = "SysLTW6314ENV";
        public static string SysLTW6314VALUE = "SysLTW6314VALUE";

        // Default för SysLinjetyp6315
        public static string SysName6315ENV = "SysName6315ENV";
        /// <summary>
        /// The 6315 group. Each initial value is a constant string, but the field holding it is not
        /// const. Callers read the field's current value at run time, not a copy fixed when they
        /// were compiled, so a change made at run time is seen everywhere.
        /// </summary>
        public static string SysName6315VALUE = "SysName6315VALUE";

        public static string LayCol6315ENV = "LayCol6315ENV";
        public static string LayCol6315VALUE = "LayCol6315VALUE";

        public static string LayDetD6315ENV = "LayDetD6315ENV";
        public static string LayDetD6315VALUE = "LayDetD6315VALUE";

        public static string LayColD6315ENV = "LayColD6315ENV";
        public static string LayColD6315VALUE = "LayColD6315VALUE";

        public static string LayLT6315ENV = "LayLT6315ENV";
        public static string LayLT6315VALUE = "LayLT6315VALUE";

        // Default för SysLinjetyp
        public static string SysLT6315ENV = "SysLT6315ENV";
        public static string SysLT6315VALUE = "SysLT6315VALUE";

        // Default för radie for syslinetype
        public static string SysLT6315RENV = "SysLT6315RENV";
        public static string SysLT6315RVALUE = "SysLT6315RVALUE";

        public static string SysCol6315ENV = "SysCol6315ENV";
        public static string SysCol6315VALUE = "SysCol6315VALUE";

        public static string SysLTW6315ENV = "SysLTW6315ENV";
        public static string SysLTW6315VALUE = "SysLTW6315VALUE";

        // Default för Systemlinetype 636
        public static string SysName6316ENV = "SysName6316ENV";
        /// <summary>
        /// Keys for 6316, with the same nine prefixes in the same order as 6312 to 6315. Adding a
        /// prefix to one group does not add it to the others, since each field is written out by
        /// hand.
        /// </summary>
        public static string SysName6316VALUE = "SysName6316VALUE";

        public static string LayCol6316ENV = "LayCol6316ENV";
        public static string LayCol6316VALUE = "LayCol6316VALUE";

        public static string LayDetD6316ENV = "LayDetD6316ENV";
        public static string LayDetD6316VALUE = "LayDetD6316VALUE";

        public static string LayColD6316ENV = "LayColD6316ENV";
        public static string LayColD6316VALUE = "LayColD6316VALUE";

        public static string LayLT6316ENV = "LayLT6316ENV";
        public static string LayLT6316VALUE = "LayLT6316VALUE";

        // Default för SysLinjetyp
        public static string SysLT6316ENV = "SysLT6316ENV";
        public static string SysLT6316VALUE = "SysLT6316VALUE";

        // Default för radie for syslinetype
        public static string SysLT6316RENV = "SysLT6316RENV";
        public static string SysLT6316RVALUE = "SysLT6316RVALUE";

        public static string SysCol6316ENV = "SysCol6316ENV";
        public static string SysCol6316VALUE = "SysCol6316VALUE";

        public static string SysLTW6316ENV = "SysLTW6316ENV";
        public static string SysLTW6316VALUE = "SysLTW6316VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6317ENV = "SysName6317ENV";
        /// <summary>
        /// The 6317 group. Its SysLT pair is followed straight away by the R pair "SysLT6317RENV"
        /// and "SysLT6317RVALUE", so the plain and R keys of one number sit together. "SysLT6317"
        /// is a prefix of both.
        /// </summary>
        public static string SysName6317VALUE = "SysName6317VALUE";

        public static string LayCol6317ENV = "LayCol6317ENV";
        public static string LayCol6317VALUE = "LayCol6317VALUE";

        public static string LayDetD6317ENV = "LayDetD6317ENV";
        public static string LayDetD6317VALUE = "LayDetD6317VALUE";

        public static string LayColD6317ENV = "LayColD6317ENV";
        public static string LayColD6317VALUE = "LayColD6317VALUE";

        public static string LayLT6317ENV = "LayLT6317ENV";
        public static string LayLT6317VALUE = "LayLT6317VALUE";

        // Default för SysLinjetyp
        public static string SysLT6317ENV = "SysLT6317ENV";
        public static string SysLT6317VALUE = "SysLT6317VALUE";

        // Default för radie for syslinetype
        public static string SysLT6317RENV = "SysLT6317RENV";
        public static string SysLT6317RVALUE = "SysLT6317RVALUE";

        public static string SysCol6317ENV = "SysCol6317ENV";
        public static string SysCol6317VALUE = "SysCol6317VALUE";

        public static string SysLTW6317ENV = "SysLTW6317ENV";
        public static string SysLTW6317VALUE = "SysLTW6317VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6318ENV = "SysName6318ENV";
        /// <summary>
        /// Keys for 6318. A misspelt field name at a call site fails to compile. A misspelt raw
        /// string passed to Get compiles and simply asks for another key. Passing these fields
        /// keeps such mistakes at compile time.
        /// </summary>
        public static string SysName6318VALUE = "SysName6318VALUE";

        public static string LayCol6318ENV = "LayCol6318ENV";
        public static string LayCol6318VALUE = "LayCol6318VALUE";

        public static string LayDetD6318ENV = "LayDetD6318ENV";
        public static string LayDetD6318VALUE = "LayDetD6318VALUE";

        public static string LayColD6318ENV = "LayColD6318ENV";
        public static string LayColD6318VALUE = "LayColD6318VALUE";

        public static string LayLT6318ENV = "LayLT6318ENV";
        public static string LayLT6318VALUE = "LayLT6318VALUE";

        // Default för SysLinjetyp
        public static string SysLT6318ENV = "SysLT6318ENV";
        public static string SysLT6318VALUE = "SysLT6318VALUE";

        // Default för radie for syslinetype
        public static string SysLT6318RENV = "SysLT6318RENV";
        public static string SysLT6318RVALUE = "SysLT6318RVALUE";

        public static string SysCol6318ENV = "SysCol6318ENV";
        public static string SysCol6318VALUE = "SysCol6318VALUE";

        public static string SysLTW6318ENV = "SysLTW6318ENV";
        public static string SysLTW6318VALUE = "SysLTW6318VALUE";

        // Default för SysLinjetyp6319
        public static string SysName6319ENV = "SysName6319ENV";
        /// <summary>
        /// The 6319 group, the ninth numbered group of the 631 family. Its texts run from
        /// "SysName6319ENV" to "SysLTW6319VALUE", eighteen fields in all.
        /// </summary>
        public static string SysName6319VALUE = "SysName6319VALUE";

        public static string LayCol6319ENV = "LayCol6319ENV";
        public static string LayCol6319VALUE = "LayCol6319VALUE";

        public static string LayDetD6319ENV = "LayDetD6319ENV";
        public static string LayDetD6319VALUE = "LayDetD6319VALUE";

        public static string LayColD6319ENV = "LayColD6319ENV";
        public static string LayColD6319VALUE = "LayColD6319VALUE";

        public static string LayLT6319ENV = "LayLT6319ENV";
        public static string LayLT6319VALUE = "LayLT6319VALUE";

        // Default för SysLinjetyp
        public static string SysLT6319ENV = "SysLT6319ENV";
        public static string SysLT6319VALUE = "SysLT6319VALUE";

        // Default för radie for syslinetype
        public static string SysLT6319RENV = "SysLT6319RENV";
        public static string SysLT6319RVALUE = "SysLT6319RVALUE";

        public static string SysCol6319ENV = "SysCol6319ENV";
        public static string SysCol6319VALUE = "SysCol6319VALUE";

        public static string SysLTW6319ENV = "SysLTW6319ENV";
        public static string SysLTW6319VALUE = "SysLTW6319VALUE";

        // Default för SysLinjetyp6319
        public static string SysName63110ENV = "SysName63110ENV";
        /// <summary>
        /// The tenth group of the 631 family, suffix 63110, made from "631" and "10". Its texts
        /// such as "SysName63110ENV" never equal a 6311 key, which ends "6311ENV" or "6311VALUE",
        /// though both start with "SysName6311".
        /// </summary>
        public static string SysName63110VALUE = "SysName63110VALUE";

        public static string LayCol63110ENV = "LayCol63110ENV";
        public static string LayCol63110VALUE = "LayCol63110VALUE";

        public static string LayDetD63110ENV = "LayDetD63110ENV";
        public static string LayDetD63110VALUE = "LayDetD63110VALUE";

        public static string LayColD63110ENV = "LayColD63110ENV";
        public static string LayColD63110VALUE = "LayColD63110VALUE";

        public static string LayLT63110ENV = "LayLT63110ENV";
        public static string LayLT63110VALUE = "LayLT63110VALUE";

        // Default för SysLinjetyp
        public static string SysLT63110ENV = "SysLT63110ENV";
        public static string SysLT63110VALUE = "SysLT63110VALUE";

        // Default för radie for syslinetype
        public static string SysLT63110RENV = "SysLT63110RENV";
        public static string SysLT63110RVALUE = "SysLT63110RVALUE";

        public static string SysCol63110ENV = "SysCol63110ENV";
        public static string SysCol63110VALUE = "SysCol63110VALUE";

        public static string SysLTW63110ENV = "SysLTW63110ENV";
        public static string SysLTW63110VALUE = "SysLTW63110VALUE";

        // Default för Systemlinetype 632
        public static string SysName632ENV = "SysName632ENV";
        /// <summary>
        /// Base group for 632, with ten pairs and SysLTW6321 second, the same shape as the 620 and
        /// 631 bases. The base keys carry the three-digit number alone, such as "SysName632ENV".
        /// </summary>
        public static string SysName632VALUE = "SysName632VALUE";

        public static string SysLTW6321ENV = "SysLTW6321ENV";
        /// <summary>
        /// SysLTW6321 is the only SysLTW key for the 6321 number. It sits here, and the other 6321
        /// keys follow in their own group below. Collecting all keys for 6321 needs both places.
        /// </summary>
        public static string SysLTW6321VALUE = "SysLTW6321VALUE";

        public static string LayDetD632ENV = "LayDetD632ENV";
        public static string LayDetD632VALUE = "LayDetD632VALUE";

        public static string LayColD632ENV = "LayColD632ENV";
        public static string LayColD632VALUE = "LayColD632VALUE";

        public static string LayCol632ENV = "LayCol632ENV";
        public static string LayCol632VALUE = "LayCol632VALUE";

        public static string LayLT632ENV = "LayLT632ENV";
        public static string LayLT632VALUE = "LayLT632VALUE";

        // Default för SysLinjetyp
        public static string SysLT632ENV = "SysLT632ENV";
        public static string SysLT632VALUE = "SysLT632VALUE";

        // Default för radie for syslinetype
        public static string SysLT632RENV = "SysLT632RENV";
        public static string SysLT632RVALUE = "SysLT632RVALUE";

        public static string SysCol632ENV = "SysCol632ENV";
        public static string SysCol632VALUE = "SysCol632VALUE";

        public static string SysLTW632ENV = "SysLTW632ENV";
        public static string SysLTW632VALUE = "SysLTW632VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6321ENV = "SysName6321ENV";
        /// <summary>
        /// The 6321 group, eight pairs ending with SysCol, laid out like 6201 and 6311. It holds
        /// sixteen string fields.
        /// </summary>
        public static string SysName6321VALUE = "SysName6321VALUE";

        public static string LayDetD6321ENV = "LayDetD6321ENV";
        public static string LayDetD6321VALUE = "LayDetD6321VALUE";

        public static string LayColD6321ENV = "LayColD6321ENV";
        public static string LayColD6321VALUE = "LayColD6321VALUE";

        public static string LayCol6321ENV = "LayCol6321ENV";
        public static string LayCol6321VALUE = "LayCol6321VALUE";

        public static string LayLT6321ENV = "LayLT6321ENV";
        public static string LayLT6321VALUE = "LayLT6321VALUE";

        // Default för SysLinjetyp
        public static string SysLT6321ENV = "SysLT6321ENV";
        public static string SysLT6321VALUE = "SysLT6321VALUE";

        // Default för radie for syslinetype
        public static string SysLT6321RENV = "SysLT6321RENV";
        public static string SysLT6321RVALUE = "SysLT6321RVALUE";

        public static string SysCol6321ENV = "SysCol6321ENV";
        public static string SysCol6321VALUE = "SysCol6321VALUE";

        // Default för Systemlinetype
        public static string SysName6322ENV = "SysName6322ENV";
        /// <summary>
        /// Keys for 6322, nine pairs. The compiler rejects two fields with the same name, but
        /// nothing stops two fields from holding the same text once one of them is assigned a new
        /// string at run time.
        /// </summary>
        public static string SysName6322VALUE = "SysName6322VALUE";

        public static string LayCol6322ENV = "LayCol6322ENV";
        public static string LayCol6322VALUE = "LayCol6322VALUE";

        public static string LayDetD6322ENV = "LayDetD6322ENV";
        public static string LayDetD6322VALUE = "LayDetD6322VALUE";

        public static string LayColD6322ENV = "LayColD6322ENV";
        public static string LayColD6322VALUE = "LayColD6322VALUE";

        public static string LayLT6322ENV = "LayLT6322ENV";
        public static string LayLT6322VALUE = "LayLT6322VALUE";

        // Default för SysLinjetyp
        public static string SysLT6322ENV = "SysLT6322ENV";
        public static string SysLT6322VALUE = "SysLT6322VALUE";

        // Default för radie for syslinetype
        public static string SysLT6322RENV = "SysLT6322RENV";
        public static string SysLT6322RVALUE = "SysLT6322RVALUE";

        public static string SysCol6322ENV = "SysCol6322ENV";
        public static string SysCol6322VALUE = "SysCol6322VALUE";

        public static string SysLTW6322ENV = "SysLTW6322ENV";
        public static string SysLTW6322VALUE = "SysLTW6322VALUE";

        // Default för Systemlinetype6323
        public static string SysName6323ENV = "SysName6323ENV";
        /// <summary>
        /// The 6323 group, laid out like the other numbered groups from 2 to 10. As an example,
        /// "SysLT" + "6323" + "R" + "ENV" gives "SysLT6323RENV", the text of the R key here.
        /// </summary>
        public static string SysName6323VALUE = "SysName6323VALUE";

        public static string LayCol6323ENV = "LayCol6323ENV";
        public static string LayCol6323VALUE = "LayCol6323VALUE";

        public static string LayDetD6323ENV = "LayDetD6323ENV";
        public static string LayDetD6323VALUE = "LayDetD6323VALUE";

        public static string LayColD6323ENV = "LayColD6323ENV";
        public static string LayColD6323VALUE = "LayColD6323VALUE";

        public static string LayLT6323ENV = "LayLT6323ENV";
        public static string LayLT6323VALUE = "LayLT6323VALUE";

        // Default för SysLinjetyp
        public static string SysLT6323ENV = "SysLT6323ENV";
        public static string SysLT6323VALUE = "SysLT6323VALUE";

        // Default för radie for syslinetype
        public static string SysLT6323RENV = "SysLT6323RENV";
        public static string SysLT6323RVALUE = "SysLT6323RVALUE";

        public static string SysCol6323ENV = "SysCol6323ENV";
        public static string SysCol6323VALUE = "SysCol6323VALUE";

        public static string SysLTW6323ENV = "SysLTW6323ENV";
        public static string SysLTW6323VALUE = "SysLTW6323VALUE";

        // Default för Systemlinetype6324
        public static string SysName6324ENV = "SysName6324ENV";
        /// <summary>
        /// Keys for 6324. Each prefix appears once per ending, so the group holds exactly eighteen
        /// string fields, and the VALUE field of each pair comes right after its ENV field.
        /// </summary>
        public static string SysName6324VALUE = "SysName6324VALUE";

        public static string LayCol6324ENV = "LayCol6324ENV";
        public static string LayCol6324VALUE = "LayCol6324VALUE";

        public static string LayDetD6324ENV = "LayDetD6324ENV";
        public static string LayDetD6324VALUE = "LayDetD6324VALUE";

        public static string LayColD6324ENV = "LayColD6324ENV";
        public static string LayColD6324VALUE = "LayColD6324VALUE";

        public static string LayLT6324ENV = "LayLT6324ENV";
        public static string LayLT6324VALUE = "LayLT6324VALUE";

        // Default för SysLinjetyp
        public static string SysLT6324ENV = "SysLT6324ENV";
        public static string SysLT6324VALUE = "SysLT6324VALUE";

        // Default för radie for syslinetype
        public static string SysLT6324RENV = "SysLT6324RENV";
        public static string SysLT6324RVALUE = "SysLT6324RVALUE";

        public static string SysCol6324ENV = "SysCol6324ENV";
        public static string SysCol6324VALUE = "SysCol6324VALUE";

        public static string SysLTW6324ENV = "SysLTW6324ENV";
        public static string SysLTW6324VALUE = "SysLTW6324VALUE";

        // Default för Standardsystemlinetype6325 ***********************
        public static string SysName6325ENV = "SysName6325ENV";
        /// <summary>
        /// The 6325 group, nine pairs. Renaming one of these identifiers does not rename the key
        /// text, so a rename done for tidiness alone keeps every stored entry matching.
        /// </summary>
        public static string SysName6325VALUE = "SysName6325VALUE";

        public static string LayCol6325ENV = "LayCol6325ENV";
        public static string LayCol6325VALUE = "LayCol6325VALUE";

        public static string LayDetD6325ENV = "LayDetD6325ENV";
        public static string LayDetD6325VALUE = "LayDetD6325VALUE";

        public static string LayColD6325ENV = "LayColD6325ENV";
        public static string LayColD6325VALUE = "LayColD6325VALUE";

        public static string LayLT6325ENV = "LayLT6325ENV";
        public static string LayLT6325VALUE = "LayLT6325VALUE";

        // Default för SysLinjetyp
        public static string SysLT6325ENV = "SysLT6325ENV";
        public static string SysLT6325VALUE = "SysLT6325VALUE";

        // Default för radie for syslinetype
        public static string SysLT6325RENV = "SysLT6325RENV";
        public static string SysLT6325RVALUE = "SysLT6325RVALUE";

        public static string SysCol6325ENV = "SysCol6325ENV";
        public static string SysCol6325VALUE = "SysCol6325VALUE";

        public static string SysLTW6325ENV = "SysLTW6325ENV";
        public static string SysLTW6325VALUE = "SysLTW6325VALUE";

        // Default för Standardsystemlinetype6326 ***********************
        public static string SysName6326ENV = "SysName6326ENV";
        /// <summary>
        /// Keys for 6326. The class builds no index over these groups; code needing all 6326 keys
        /// must list them one by one or build them from the prefixes and the number.
        /// </summary>
        public static string SysName6326VALUE = "SysName6326VALUE";

        public static string LayCol6326ENV = "LayCol6326ENV";
        public static string LayCol6326VALUE = "LayCol6326VALUE";

        public static string LayDetD6326ENV = "LayDetD6326ENV";
        public static string LayDetD6326VALUE = "LayDetD6326VALUE";

        public static string LayColD6326ENV = "LayColD6326ENV";
        public static string LayColD6326VALUE = "LayColD6326VALUE";

        public static string LayLT6326ENV = "LayLT6326ENV";
        public static string LayLT6326VALUE = "LayLT6326VALUE";

        // Default för SysLinjetyp
        public static string SysLT6326ENV = "SysLT6326ENV";
        public static string SysLT6326VALUE = "SysLT6326VALUE";

        // Default för radie for syslinetype
        public static string SysLT6326RENV = "SysLT6326RENV";
        public static string SysLT6326RVALUE = "SysLT6326RVALUE";

        public static string SysCol6326ENV = "SysCol6326ENV";
        public static string SysCol6326VALUE = "SysCol6326VALUE";

        public static string SysLTW6326ENV = "SysLTW6326ENV";
        public static string SysLTW6326VALUE = "SysLTW6326VALUE";

        // Default för Standardsystemlinetype6327 ***********************
        public static string SysName6327ENV = "SysName6327ENV";
        /// <summary>
        /// The 6327 group. Its LayColD key, "LayColD6327ENV", and its LayCol key, "LayCol6327ENV",
        /// differ only by the D, as in every group.
        /// </summary>
        public static string SysName6327VALUE = "SysName6327VALUE";

        public static string LayCol6327ENV = "LayCol6327ENV";
        public static string LayCol6327VALUE = "LayCol6327VALUE";

        public static string LayDetD6327ENV = "LayDetD6327ENV";
        public static string LayDetD6327VALUE = "LayDetD6327VALUE";

        public static string LayColD6327ENV = "LayColD6327ENV";
        public static string LayColD6327VALUE = "LayColD6327VALUE";

        public static string LayLT6327ENV = "LayLT6327ENV";
        public static string LayLT6327VALUE = "LayLT6327VALUE";

        // Default för SysLinjetyp
        public static string SysLT6327ENV = "SysLT6327ENV";
        public static string SysLT6327VALUE = "SysLT6327VALUE";

        // Default för radie for syslinetype
        public static string SysLT6327RENV = "SysLT6327RENV";
        public static string SysLT6327RVALUE = "SysLT6327RVALUE";

        public static string SysCol6327ENV = "SysCol6327ENV";
        public static string SysCol6327VALUE = "SysCol6327VALUE";

        public static string SysLTW6327ENV = "SysLTW6327ENV";
        public static string SysLTW6327VALUE = "SysLTW6327VALUE";

        // Default för Standardsystemlinetype6328 ***********************
        public static string SysName6328ENV = "SysName6328ENV";
        /// <summary>
        /// Keys for 6328, nine pairs. The SysLTW text "SysLTW6328ENV" also starts with "SysLT6328",
        /// so any prefix match on the SysLT key's text takes in the SysLTW key too.
        /// </summary>
        public static string SysName6328VALUE = "SysName6328VALUE";

        public static string LayCol6328ENV = "LayCol6328ENV";
        public static string LayCol6328VALUE = "LayCol6328VALUE";

        public static string LayDetD6328ENV = "LayDetD6328ENV";
        public static string LayDetD6328VALUE = "LayDetD6328VALUE";

        public static string LayColD6328ENV = "LayColD6328ENV";
        public static string LayColD6328VALUE = "LayColD6328VALUE";

        public static string LayLT6328ENV = "LayLT6328ENV";
        public static string LayLT6328VALUE = "LayLT6328VALUE";

        // Default för SysLinjetyp
        public static string SysLT6328ENV = "SysLT6328ENV";
        public static string SysLT6328VALUE = "SysLT6328VALUE";

        // Default för radie for syslinetype
        public static string SysLT6328RENV = "SysLT6328RENV";
        public static string SysLT6328RVALUE = "SysLT6328RVALUE";

        public static string SysCol6328ENV = "SysCol6328ENV";
        public static string SysCol6328VALUE = "SysCol6328VALUE";

        public static string SysLTW6328ENV = "SysLTW6328ENV";
        public static string SysLTW6328VALUE = "SysLTW6328VALUE";

        // Default för Standardsystemlinetype6329 ***********************
        public static string SysName6329ENV = "SysName6329ENV";
        /// <summary>
        /// The 6329 group, ninth of the 632 family. The family numbers run 632, 6321 to 6329 and
        /// 63210.
        /// </summary>
        public static string SysName6329VALUE = "SysName6329VALUE";

        public static string LayCol6329ENV = "LayCol6329ENV";
        public static string LayCol6329VALUE = "LayCol6329VALUE";

        public static string LayDetD6329ENV = "LayDetD6329ENV";
        public static string LayDetD6329VALUE = "LayDetD6329VALUE";

        public static string LayColD6329ENV = "LayColD6329ENV";
        public static string LayColD6329VALUE = "LayColD6329VALUE";

        public static string LayLT6329ENV = "LayLT6329ENV";
        public static string LayLT6329VALUE = "LayLT6329VALUE";

        // Default för SysLinjetyp
        public static string SysLT6329ENV = "SysLT6329ENV";
        public static string SysLT6329VALUE = "SysLT6329VALUE";

        // Default för radie for syslinetype
        public static string SysLT6329RENV = "SysLT6329RENV";
        public static string SysLT6329RVALUE = "SysLT6329RVALUE";

        public static string SysCol6329ENV = "SysCol6329ENV";
        public static string SysCol6329VALUE = "SysCol6329VALUE";

        public static string SysLTW6329ENV = "SysLTW6329ENV";
        public static string SysLTW6329VALUE = "SysLTW6329VALUE";

        // Default för Standardsystemlinetype63210 ***********************
        public static string SysName63210ENV = "SysName63210ENV";
        /// <summary>
        /// The last 632 group, suffix 63210 from "632" and "10". Its keys, such as
        /// "SysCol63210ENV", are distinct from the 6321 keys, which end "6321ENV".
        /// </summary>
        public static string SysName63210VALUE = "SysName63210VALUE";

        public static string LayCol63210ENV = "LayCol63210ENV";
        public static string LayCol63210VALUE = "LayCol63210VALUE";

        public static string LayDetD63210ENV = "LayDetD63210ENV";
        public static string LayDetD63210VALUE = "LayDetD63210VALUE";

        public static string LayColD63210ENV = "LayColD63210ENV";
        public static string LayColD63210VALUE = "LayColD63210VALUE";

        public static string LayLT63210ENV = "LayLT63210ENV";
        public static string LayLT63210VALUE = "LayLT63210VALUE";

        // Default för SysLinjetyp
        public static string SysLT63210ENV = "SysLT63210ENV";
        public static string SysLT63210VALUE = "SysLT63210VALUE";

        // Default för radie for syslinetype
        public static string SysLT63210RENV = "SysLT63210RENV";
        public static string SysLT63210RVALUE = "SysLT63210RVALUE";

        public static string SysCol63210ENV = "SysCol63210ENV";
        public static string SysCol63210VALUE = "SysCol63210VALUE";

        public static string SysLTW63210ENV = "SysLTW63210ENV";
        public static string SysLTW63210VALUE = "SysLTW63210VALUE";

        // Default för Systemlinetype 633
        public static string SysName633ENV = "SysName633ENV";
        /// <summary>
        /// Base group for 633, ten pairs, with SysLTW6331 second. The base key texts carry only
        /// "633", for example "LayCol633ENV".
        /// </summary>
        public static string SysName633VALUE = "SysName633VALUE";

        public static string SysLTW6331ENV = "SysLTW6331ENV";
        /// <summary>
        /// SysLTW6331 belongs to the 6331 number but is declared here; the 6331 group below ends
        /// with SysCol and has no SysLTW pair of its own.
        /// </summary>
        public static string SysLTW6331VALUE = "SysLTW6331VALUE";

        public static string LayDetD633ENV = "LayDetD633ENV";
        public static string LayDetD633VALUE = "LayDetD633VALUE";

        public static string LayColD633ENV = "LayColD633ENV";
        public static string LayColD633VALUE = "LayColD633VALUE";

        public static string LayCol633ENV = "LayCol633ENV";
        public static string LayCol633VALUE = "LayCol633VALUE";

        public static string LayLT633ENV = "LayLT633ENV";
        public static string LayLT633VALUE = "LayLT633VALUE";

        // Default för SysLinjetyp
        public static string SysLT633ENV = "SysLT633ENV";
        public static string SysLT633VALUE = "SysLT633VALUE";

        // Default för radie for syslinetype
        public static string SysLT633RENV = "SysLT633RENV";
        public static string SysLT633RVALUE = "SysLT633RVALUE";

        public static string SysCol633ENV = "SysCol633ENV";
        public static string SysCol633VALUE = "SysCol633VALUE";

        public static string SysLTW633ENV = "SysLTW633ENV";
        public static string SysLTW633VALUE = "SysLTW633VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6331ENV = "SysName6331ENV";
        /// <summary>
        /// The 6331 group, eight pairs: SysName, LayDetD, LayColD, LayCol, LayLT, SysLT, SysLT with
        /// R and SysCol.
        /// </summary>
        public static string SysName6331VALUE = "SysName6331VALUE";

        public static string LayDetD6331ENV = "LayDetD6331ENV";
        public static string LayDetD6331VALUE = "LayDetD6331VALUE";

        public static string LayColD6331ENV = "LayColD6331ENV";
        public static string LayColD6331VALUE = "LayColD6331VALUE";

        public static string LayCol6331ENV = "LayCol6331ENV";
        public static string LayCol6331VALUE = "LayCol6331VALUE";

        public static string LayLT6331ENV = "LayLT6331ENV";
        public static string LayLT6331VALUE = "LayLT6331VALUE";

        // Default för SysLinjetyp
        public static string SysLT6331ENV = "SysLT6331ENV";
        public static string SysLT6331VALUE = "SysLT6331VALUE";

        // Default för radie for syslinetype
        public static string SysLT6331RENV = "SysLT6331RENV";
        public static string SysLT6331RVALUE = "SysLT6331RVALUE";

        public static string SysCol6331ENV = "SysCol6331ENV";
        public static string SysCol6331VALUE = "SysCol6331VALUE";

        // Default för Systemlinetype 634
        public static string SysName6332ENV = "SysName6332ENV";
        /// <summary>
        /// Keys for 6332, nine pairs. Every key in the group carries 6332, from "SysName6332ENV" to
        /// "SysLTW6332VALUE".
        /// </summary>
        public static string SysName6332VALUE = "SysName6332VALUE";

        public static string LayCol6332ENV = "LayCol6332ENV";
        public static string LayCol6332VALUE = "LayCol6332VALUE";

        public static string LayDetD6332ENV = "LayDetD6332ENV";
        public static string LayDetD6332VALUE = "LayDetD6332VALUE";

        public static string LayColD6332ENV = "LayColD6332ENV";
        public static string LayColD6332VALUE = "LayColD6332VALUE";

        public static string LayLT6332ENV = "LayLT6332ENV";
        public static string LayLT6332VALUE = "LayLT6332VALUE";

        // Default för SysLinjetyp
        public static string SysLT6332ENV = "SysLT6332ENV";
        public static string SysLT6332VALUE = "SysLT6332VALUE";

        // Default för radie for syslinetype
        public static string SysLT6332RENV = "SysLT6332RENV";
        public static string SysLT6332RVALUE = "SysLT6332RVALUE";

        public static string SysCol6332ENV = "SysCol6332ENV";
        public static string SysCol6332VALUE = "SysCol6332VALUE";

        public static string SysLTW6332ENV = "SysLTW6332ENV";
        public static string SysLTW6332VALUE = "SysLTW6332VALUE";

        // Default för SysLinjetyp6333
        public static string SysName6333ENV = "SysName6333ENV";
        /// <summary>
        /// The 6333 group. The SysLT R key reads "SysLT6333RENV"; adding the R after "ENV" gives a
        /// text no field holds.
        /// </summary>
        public static string SysName6333VALUE = "SysName6333VALUE";

        public static string LayCol6333ENV = "LayCol6333ENV";
        public static string LayCol6333VALUE = "LayCol6333VALUE";

        public static string LayDetD6333ENV = "LayDetD6333ENV";
        public static string LayDetD6333VALUE = "LayDetD6333VALUE";

        public static string LayColD6333ENV = "LayColD6333ENV";
        public static string LayColD6333VALUE = "LayColD6333VALUE";

        public static string LayLT6333ENV = "LayLT6333ENV";
        public static string LayLT6333VALUE = "LayLT6333VALUE";

        // Default för SysLinjetyp
        public static string SysLT6333ENV = "SysLT6333ENV";
        public static string SysLT6333VALUE = "SysLT6333VALUE";

        // Default för radie for syslinetype
        public static string SysLT6333RENV = "SysLT6333RENV";
        public static string SysLT6333RVALUE = "SysLT6333RVALUE";

        public static string SysCol6333ENV = "SysCol6333ENV";
        public static string SysCol6333VALUE = "SysCol6333VALUE";

        public static string SysLTW6333ENV = "SysLTW6333ENV";
        public static string SysLTW6333VALUE = "SysLTW6333VALUE";

        // Default för Systemlinetype 636
        public static string SysName6334ENV = "SysName6334ENV";
        /// <summary>
        /// Keys for 6334, nine pairs in the order SysName, LayCol, LayDetD, LayColD, LayLT, SysLT,
        /// SysLT with R, SysCol and SysLTW. A caller that needs these in a fixed order must set
        /// that order itself.
        /// </summary>
        public static string SysName6334VALUE = "SysName6334VALUE";

        public static string LayCol6334ENV = "LayCol6334ENV";
        public static string LayCol6334VALUE = "LayCol6334VALUE";

        public static string LayDetD6334ENV = "LayDetD6334ENV";
        public static string LayDetD6334VALUE = "LayDetD6334VALUE";

        public static string LayColD6334ENV = "LayColD6334ENV";
        public static string LayColD6334VALUE = "LayColD6334VALUE";

        public static string LayLT6334ENV = "LayLT6334ENV";
        public static string LayLT6334VALUE = "LayLT6334VALUE";

        // Default för SysLinjetyp
        public static string SysLT6334ENV = "SysLT6334ENV";
        public static string SysLT6334VALUE = "SysLT6334VALUE";

        // Default för radie for syslinetype
        public static string SysLT6334RENV = "SysLT6334RENV";
        public static string SysLT6334RVALUE = "SysLT6334RVALUE";

        public static string SysCol6334ENV = "SysCol6334ENV";
        public static string SysCol6334VALUE = "SysCol6334VALUE";

        public static string SysLTW6334ENV = "SysLTW6334ENV";
        public static string SysLTW6334VALUE = "SysLTW6334VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6335ENV = "SysName6335ENV";
        /// <summary>
        /// The 6335 group. Like every field here it is public static, so tests or tools can read
        /// these texts without creating an instance or calling Load.
        /// </summary>
        public static string SysName6335VALUE = "SysName6335VALUE";

        public static string LayCol6335ENV = "LayCol6335ENV";
        public static string LayCol6335VALUE = "LayCol6335VALUE";

        public static string LayDetD6335ENV = "LayDetD6335ENV";
        public static string LayDetD6335VALUE = "LayDetD6335VALUE";

        public static string LayColD6335ENV = "LayColD6335ENV";
        public static string LayColD6335VALUE = "LayColD6335VALUE";

        public static string LayLT6335ENV = "LayLT6335ENV";
        public static string LayLT6335VALUE = "LayLT6335VALUE";

        // Default för SysLinjetyp
        public static string SysLT6335ENV = "SysLT6335ENV";
        public static string SysLT6335VALUE = "SysLT6335VALUE";

        // Default för radie for syslinetype
        public static string SysLT6335RENV = "SysLT6335RENV";
        public static string SysLT6335RVALUE = "SysLT6335RVALUE";

        public static string SysCol6335ENV = "SysCol6335ENV";
        public static string SysCol6335VALUE = "SysCol6335VALUE";

        public static string SysLTW6335ENV = "SysLTW6335ENV";
        public static string SysLTW6335VALUE = "SysLTW6335VALUE";

        // Default för Systemlinetype6337
        public static string SysName6336ENV = "SysName6336ENV";
        /// <summary>
        /// Keys for 6336, the layout of the other numbered groups. The number to go by is the one
        /// in the field names, 6336.
        /// </summary>
        public static string SysName6336VALUE = "SysName6336VALUE";

        public static string LayCol6336ENV = "LayCol6336ENV";
        public static string LayCol6336VALUE = "LayCol6336VALUE";

        public static string LayDetD6336ENV = "LayDetD6336ENV";
        public static string LayDetD6336VALUE = "LayDetD6336VALUE";

        public static string LayColD6336ENV = "LayColD6336ENV";
        public static string LayColD6336VALUE = "LayColD6336VALUE";

        public static string LayLT6336ENV = "LayLT6336ENV";
        public static string LayLT6336VALUE = "LayLT6336VALUE";

        // Default för SysLinjetyp
        public static string SysLT6336ENV = "SysLT6336ENV";
        public static string SysLT6336VALUE = "SysLT6336VALUE";

        // Default för radie for syslinetype
        public static string SysLT6336RENV = "SysLT6336RENV";
        public static string SysLT6336RVALUE = "SysLT6336RVALUE";

        public static string SysCol6336ENV = "SysCol6336ENV";
        public static string SysCol6336VALUE = "SysCol6336VALUE";

        public static string SysLTW6336ENV = "SysLTW6336ENV";
        public static string SysLTW6336VALUE = "SysLTW6336VALUE";

        // Default för SysLinjetyp6337
        public static string SysName6337ENV = "SysName6337ENV";
        /// <summary>
        /// The 6337 group, nine pairs. Their texts are plain ASCII, unlike some keys in the first
        /// declaration, whose literals contain ä or ö.
        /// </summary>
        public static string SysName6337VALUE = "SysName6337VALUE";

        public static string LayCol6337ENV = "LayCol6337ENV";
        public static string LayCol6337VALUE = "LayCol6337VALUE";

        public static string LayDetD6337ENV = "LayDetD6337ENV";
        public static string LayDetD6337VALUE = "LayDetD6337VALUE";

        public static string LayColD6337ENV = "LayColD6337ENV";
        public static string LayColD6337VALUE = "LayColD6337VALUE";

        public static string LayLT6337ENV = "LayLT6337ENV";
        public static string LayLT6337VALUE = "LayLT6337VALUE";

        // Default för SysLinjetyp
        public static string SysLT6337ENV = "SysLT6337ENV";
        public static string SysLT6337VALUE = "SysLT6337VALUE";

        // Default för radie for syslinetype
        public static string SysLT6337RENV = "SysLT6337RENV";
        public static string SysLT6337RVALUE = "SysLT6337RVALUE";

        public static string SysCol6337ENV = "SysCol6337ENV";
        public static string SysCol6337VALUE = "SysCol6337VALUE";

        public static string SysLTW6337ENV = "SysLTW6337ENV";
        public static string SysLTW6337VALUE = "SysLTW6337VALUE";

        // Default för Systemlinetype6338
        public static string SysName6338ENV = "SysName6338ENV";
        /// <summary>
        /// Keys for 6338. Declaring a field with the same name twice would fail to compile, so each
        /// 6338 key can be named only one way.
        /// </summary>
        public static string SysName6338VALUE = "SysName6338VALUE";

        public static string LayCol6338ENV = "LayCol6338ENV";
        public static string LayCol6338VALUE = "LayCol6338VALUE";

        public static string LayDetD6338ENV = "LayDetD6338ENV";
        public static string LayDetD6338VALUE = "LayDetD6338VALUE";

        public static string LayColD6338ENV = "LayColD6338ENV";
        public static string LayColD6338VALUE = "LayColD6338VALUE";

        public static string LayLT6338ENV = "LayLT6338ENV";
        public static string LayLT6338VALUE = "LayLT6338VALUE";

        // Default för SysLinjetyp
        public static string SysLT6338ENV = "SysLT6338ENV";
        public static string SysLT6338VALUE = "SysLT6338VALUE";

        // Default för radie for syslinetype
        public static string SysLT6338RENV = "SysLT6338RENV";
        public static string SysLT6338RVALUE = "SysLT6338RVALUE";

        public static string SysCol6338ENV = "SysCol6338ENV";
        public static string SysCol6338VALUE = "SysCol6338VALUE";

        public static string SysLTW6338ENV = "SysLTW6338ENV";
        public static string SysLTW6338VALUE = "SysLTW6338VALUE";

        // Default för Standardsystemlinetype6339 ***********************
        public static string SysName6339ENV = "SysName6339ENV";
        /// <summary>
        /// The 6339 group, ninth numbered group of the 633 family. It holds eighteen string fields,
        /// each set once from its literal when the class is first used.
        /// </summary>
        public static string SysName6339VALUE = "SysName6339VALUE";

        public static string LayCol6339ENV = "LayCol6339ENV";
        public static string LayCol6339VALUE = "LayCol6339VALUE";

        public static string LayDetD6339ENV = "LayDetD6339ENV";
        public static string LayDetD6339VALUE = "LayDetD6339VALUE";

        public static string LayColD6339ENV = "LayColD6339ENV";
        public static string LayColD6339VALUE = "LayColD6339VALUE";

        public static string LayLT6339ENV = "LayLT6339ENV";
        public static string LayLT6339VALUE = "LayLT6339VALUE";

        // Default för SysLinjetyp
        public static string SysLT6339ENV = "SysLT6339ENV";
        public static string SysLT6339VALUE = "SysLT6339VALUE";

        // Default för radie for syslinetype
        public static string SysLT6339RENV = "SysLT6339RENV";
        public static string SysLT6339RVALUE = "SysLT6339RVALUE";

        public static string SysCol6339ENV = "SysCol6339ENV";
        public static string SysCol6339VALUE = "SysCol6339VALUE";

        public static string SysLTW6339ENV = "SysLTW6339ENV";
        public static string SysLTW6339VALUE = "SysLTW6339VALUE";

        // Default för Standardsystemlinetype63310 ***********************
        public static string SysName63310ENV = "SysName63310ENV";
        /// <summary>
        /// The last 633 group, suffix 63310 from "633" and "10". "SysName63310ENV" begins with
        /// "SysName6331", so prefix matching on the 6331 name also catches it.
        /// </summary>
        public static string SysName63310VALUE = "SysName63310VALUE";

        public static string LayCol63310ENV = "LayCol63310ENV";
        public static string LayCol63310VALUE = "LayCol63310VALUE";

        public static string LayDetD63310ENV = "LayDetD63310ENV";
        public static string LayDetD63310VALUE = "LayDetD63310VALUE";

        public static string LayColD63310ENV = "LayColD63310ENV";
        public static string LayColD63310VALUE = "LayColD63310VALUE";

        public static string LayLT63310ENV = "LayLT63310ENV";
        public static string LayLT63310VALUE = "LayLT63310VALUE";

        // Default för SysLinjetyp
        public static string SysLT63310ENV = "SysLT63310ENV";
        public static string SysLT63310VALUE = "SysLT63310VALUE";

        // Default för radie for syslinetype
        public static string SysLT63310RENV = "SysLT63310RENV";
        public static string SysLT63310RVALUE = "SysLT63310RVALUE";

        public static string SysCol63310ENV = "SysCol63310ENV";
        public static string SysCol63310VALUE = "SysCol63310VALUE";

        public static string SysLTW63310ENV = "SysLTW63310ENV";
        public static string SysLTW63310VALUE = "SysLTW63310VALUE";

        // Default för Systemlinetype 636
        public static string SysName634ENV = "SysName634ENV";
        /// <summary>
        /// Base group for 634, ten pairs, with SysLTW6341 second. Its keys, such as "SysCol634ENV",
        /// carry only the three-digit number.
        /// </summary>
        public static string SysName634VALUE = "SysName634VALUE";

        public static string SysLTW6341ENV = "SysLTW6341ENV";
        /// <summary>
        /// SysLTW6341 is declared with the 634 base and not in the 6341 group, which has no SysLTW
        /// pair. Both places need to be checked for the full set of 6341 keys.
        /// </summary>
        public static string SysLTW6341VALUE = "SysLTW6341VALUE";

        public static string LayDetD634ENV = "LayDetD634ENV";
        public static string LayDetD634VALUE = "LayDetD634VALUE";

        public static string LayColD634ENV = "LayColD634ENV";
        public static string LayColD634VALUE = "LayColD634VALUE";

        public static string LayCol634ENV = "LayCol634ENV";
        public static string LayCol634VALUE = "LayCol634VALUE";

        public static string LayLT634ENV = "LayLT634ENV";
        public static string LayLT634VALUE = "LayLT634VALUE";

        // Default för SysLinjetyp
        public static string SysLT634ENV = "SysLT634ENV";
        public static string SysLT634VALUE = "SysLT634VALUE";

        // Default för radie for syslinetype
        public static string SysLT634RENV = "SysLT634RENV";
        public static string SysLT634RVALUE = "SysLT634RVALUE";

        public static string SysCol634ENV = "SysCol634ENV";
        public static string SysCol634VALUE = "SysCol634VALUE";

        public static string SysLTW634ENV = "SysLTW634ENV";
        public static string SysLTW634VALUE = "SysLTW634VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6341ENV = "SysName6341ENV";
        /// <summary>
        /// The 6341 group, eight pairs ending with SysCol, the short layout used by every first
        /// numbered group.
        /// </summary>
        public static string SysName6341VALUE = "SysName6341VALUE";

        public static string LayDetD6341ENV = "LayDetD6341ENV";
        public static string LayDetD6341VALUE = "LayDetD6341VALUE";

        public static string LayColD6341ENV = "LayColD6341ENV";
        public static string LayColD6341VALUE = "LayColD6341VALUE";

        public static string LayCol6341ENV = "LayCol6341ENV";
        public static string LayCol6341VALUE = "LayCol6341VALUE";

        public static string LayLT6341ENV = "LayLT6341ENV";
        public static string LayLT6341VALUE = "LayLT6341VALUE";

        // Default för SysLinjetyp
        public static string SysLT6341ENV = "SysLT6341ENV";
        public static string SysLT6341VALUE = "SysLT6341VALUE";

        // Default för radie for syslinetype
        public static string SysLT6341RENV = "SysLT6341RENV";
        public static string SysLT6341RVALUE = "SysLT6341RVALUE";

        public static string SysCol6341ENV = "SysCol6341ENV";
        public static string SysCol6341VALUE = "SysCol6341VALUE";

        // Default för Systemlinetype 634
        public static string SysName6342ENV = "SysName6342ENV";
        /// <summary>
        /// Keys for 6342, nine pairs. The VALUE text for each prefix comes from the ENV text by
        /// swapping the ending: "LayLT6342ENV" becomes "LayLT6342VALUE".
        /// </summary>
        public static string SysName6342VALUE = "SysName6342VALUE";

        public static string LayCol6342ENV = "LayCol6342ENV";
        public static string LayCol6342VALUE = "LayCol6342VALUE";

        public static string LayDetD6342ENV = "LayDetD6342ENV";
        public static string LayDetD6342VALUE = "LayDetD6342VALUE";

        public static string LayColD6342ENV = "LayColD6342ENV";
        public static string LayColD6342VALUE = "LayColD6342VALUE";

        public static string LayLT6342ENV = "LayLT6342ENV";
        public static string LayLT6342VALUE = "LayLT6342VALUE";

        // Default för SysLinjetyp
        public static string SysLT6342ENV = "SysLT6342ENV";
        public static string SysLT6342VALUE = "SysLT6342VALUE";

        // Default för radie for syslinetype
        public static string SysLT6342RENV = "SysLT6342RENV";
        public static string SysLT6342RVALUE = "SysLT6342RVALUE";

        public static string SysCol6342ENV = "SysCol6342ENV";
        public static string SysCol6342VALUE = "SysCol6342VALUE";

        public static string SysLTW6342ENV = "SysLTW6342ENV";
        public static string SysLTW6342VALUE = "SysLTW6342VALUE";

        // Default för Systemlinetype633
        public static string SysName6343ENV = "SysName6343ENV";
        /// <summary>
        /// The 6343 group, nine pairs. Get forwards whatever string it is given, so these fields
        /// only help if the caller passes them instead of typing the text.
        /// </summary>
        public static string SysName6343VALUE = "SysName6343VALUE";

        public static string LayCol6343ENV = "LayCol6343ENV";
        public static string LayCol6343VALUE = "LayCol6343VALUE";

        public static string LayDetD6343ENV = "LayDetD6343ENV";
        public static string LayDetD6343VALUE = "LayDetD6343VALUE";

        public static string LayColD6343ENV = "LayColD6343ENV";
        public static string LayColD6343VALUE = "LayColD6343VALUE";

        public static string LayLT6343ENV = "LayLT6343ENV";
        public static string LayLT6343VALUE = "LayLT6343VALUE";

        // Default för SysLinjetyp
        public static string SysLT6343ENV = "SysLT6343ENV";
        public static string SysLT6343VALUE = "SysLT6343VALUE";

        // Default för radie for syslinetype
        public static string SysLT6343RENV = "SysLT6343RENV";
        public static string SysLT6343RVALUE = "SysLT6343RVALUE";

        public static string SysCol6343ENV = "SysCol6343ENV";
        public static string SysCol6343VALUE = "SysCol6343VALUE";

        public static string SysLTW6343ENV = "SysLTW6343ENV";
        public static string SysLTW6343VALUE = "SysLTW6343VALUE";

        // Default för Systemlinetype 636
        public static string SysName6344ENV = "SysName6344ENV";
        /// <summary>
        /// Keys for 6344, same layout as 6342. The LayDetD and LayColD keys here are
        /// "LayDetD6344ENV" and "LayColD6344ENV".
        /// </summary>
        public static string SysName6344VALUE = "SysName6344VALUE";

        public static string LayCol6344ENV = "LayCol6344ENV";
        public static string LayCol6344VALUE = "LayCol6344VALUE";

        public static string LayDetD6344ENV = "LayDetD6344ENV";
        public static string LayDetD6344VALUE = "LayDetD6344VALUE";

        public static string LayColD6344ENV = "LayColD6344ENV";
        public static string LayColD6344VALUE = "LayColD6344VALUE";

        public static string LayLT6344ENV = "LayLT6344ENV";
        public static string LayLT6344VALUE = "LayLT6344VALUE";

        // Default för SysLinjetyp
        public static string SysLT6344ENV = "SysLT6344ENV";
        public static string SysLT6344VALUE = "SysLT6344VALUE";

        // Default för radie for syslinetype
        public static string SysLT6344RENV = "SysLT6344RENV";
        public static string SysLT6344RVALUE = "SysLT6344RVALUE";

        public static string SysCol6344ENV = "SysCol6344ENV";
        public static string SysCol6344VALUE = "SysCol6344VALUE";

        public static string SysLTW6344ENV = "SysLTW6344ENV";
        public static string SysLTW6344VALUE = "SysLTW6344VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6345ENV = "SysName6345ENV";
        /// <summary>
        /// The 6345 group. A static field is shared by the whole process, so a value assigned here
        /// by one part of the program is what every other part reads from then on.
        /// </summary>
        public static string SysName6345VALUE = "SysName6345VALUE";

        public static string LayCol6345ENV = "LayCol6345ENV";
        public static string LayCol6345VALUE = "LayCol6345VALUE";

        public static string LayDetD6345ENV = "LayDetD6345ENV";
        public static string LayDetD6345VALUE = "LayDetD6345VALUE";

        public static string LayColD6345ENV = "LayColD6345ENV";
        public static string LayColD6345VALUE = "LayColD6345VALUE";

        public static string LayLT6345ENV = "LayLT6345ENV";
        public static string LayLT6345VALUE = "LayLT6345VALUE";

        // Default för SysLinjetyp
        public static string SysLT6345ENV = "SysLT6345ENV";
        public static string SysLT6345VALUE = "SysLT6345VALUE";

        // Default för radie for syslinetype
        public static string SysLT6345RENV = "SysLT6345RENV";
        public static string SysLT6345RVALUE = "SysLT6345RVALUE";

        public static string SysCol6345ENV = "SysCol6345ENV";
        public static string SysCol6345VALUE = "SysCol6345VALUE";

        public static string SysLTW6345ENV = "SysLTW6345ENV";
        public static string SysLTW6345VALUE = "SysLTW6345VALUE";

        // Default för Systemlinetype6347
        public static string SysName6346ENV = "SysName6346ENV";
        /// <summary>
        /// Keys for 6346, nine pairs. The number is part of the text, so a group for 63411 would
        /// need new fields; none is built at run time.
        /// </summary>
        public static string SysName6346VALUE = "SysName6346VALUE";

        public static string LayCol6346ENV = "LayCol6346ENV";
        public static string LayCol6346VALUE = "LayCol6346VALUE";

        public static string LayDetD6346ENV = "LayDetD6346ENV";
        public static string LayDetD6346VALUE = "LayDetD6346VALUE";

        public static string LayColD6346ENV = "LayColD6346ENV";
        public static string LayColD6346VALUE = "LayColD6346VALUE";

        public static string LayLT6346ENV = "LayLT6346ENV";
        public static string LayLT6346VALUE = "LayLT6346VALUE";

        // Default för SysLinjetyp
        public static string SysLT6346ENV = "SysLT6346ENV";
        public static string SysLT6346VALUE = "SysLT6346VALUE";

        // Default för radie for syslinetype
        public static string SysLT6346RENV = "SysLT6346RENV";
        public static string SysLT6346RVALUE = "SysLT6346RVALUE";

        public static string SysCol6346ENV = "SysCol6346ENV";
        public static string SysCol6346VALUE = "SysCol6346VALUE";

        public static string SysLTW6346ENV = "SysLTW6346ENV";
        public static string SysLTW6346VALUE = "SysLTW6346VALUE";

        // Default för SysLinjetyp6337
        public static string SysName6347ENV = "SysName6347ENV";
        /// <summary>
        /// The 6347 group. The R key "SysLT6347RVALUE" follows "SysLT6347RENV" straight after the
        /// plain SysLT pair, as in every group.
        /// </summary>
        public static string SysName6347VALUE = "SysName6347VALUE";

        public static string LayCol6347ENV = "LayCol6347ENV";
        public static string LayCol6347VALUE = "LayCol6347VALUE";

        public static string LayDetD6347ENV = "LayDetD6347ENV";
        public static string LayDetD6347VALUE = "LayDetD6347VALUE";

        public static string LayColD6347ENV = "LayColD6347ENV";
        public static string LayColD6347VALUE = "LayColD6347VALUE";

        public static string LayLT6347ENV = "LayLT6347ENV";
        public static string LayLT6347VALUE = "LayLT6347VALUE";

        // Default för SysLinjetyp
        public static string SysLT6347ENV = "SysLT6347ENV";
        public static string SysLT6347VALUE = "SysLT6347VALUE";

        // Default för radie for syslinetype
        public static string SysLT6347RENV = "SysLT6347RENV";
        public static string SysLT6347RVALUE = "SysLT6347RVALUE";

        public static string SysCol6347ENV = "SysCol6347ENV";
        public static string SysCol6347VALUE = "SysCol6347VALUE";

        public static string SysLTW6347ENV = "SysLTW6347ENV";
        public static string SysLTW6347VALUE = "SysLTW6347VALUE";

        // Default för Systemlinetype6338
        public static string SysName6348ENV = "SysName6348ENV";
        /// <summary>
        /// Keys for 6348, nine pairs from "SysName6348ENV" to "SysLTW6348VALUE", each literal equal
        /// to its field name.
        /// </summary>
        public static string SysName6348VALUE = "SysName6348VALUE";

        public static string LayCol6348ENV = "LayCol6348ENV";
        public static string LayCol6348VALUE = "LayCol6348VALUE";

        public static string LayDetD6348ENV = "LayDetD6348ENV";
        public static string LayDetD6348VALUE = "LayDetD6348VALUE";

        public static string LayColD6348ENV = "LayColD6348ENV";
        public static string LayColD6348VALUE = "LayColD6348VALUE";

        public static string LayLT6348ENV = "LayLT6348ENV";
        public static string LayLT6348VALUE = "LayLT6348VALUE";

        // Default för SysLinjetyp
        public static string SysLT6348ENV = "SysLT6348ENV";
        public static string SysLT6348VALUE = "SysLT6348VALUE";

        // Default för radie for syslinetype
        public static string SysLT6348RENV = "SysLT6348RENV";
        public static string SysLT6348RVALUE = "SysLT6348RVALUE";

        public static string SysCol6348ENV = "SysCol6348ENV";
        public static string SysCol6348VALUE = "SysCol6348VALUE";

        public static string SysLTW6348ENV = "SysLTW6348ENV";
        public static string SysLTW6348VALUE = "SysLTW6348VALUE";

        // Default för Standardsystemlinetype6349 ***********************
        public static string SysName6349ENV = "SysName6349ENV";
        /// <summary>
        /// The 6349 group, ninth of the 634 family. Its texts cannot be confused with the 634 base
        /// keys: "SysCol6349ENV" and "SysCol634ENV" differ by the 9.
        /// </summary>
        public static string SysName6349VALUE = "SysName6349VALUE";

        public static string LayCol6349ENV = "LayCol6349ENV";
        public static string LayCol6349VALUE = "LayCol6349VALUE";

        public static string LayDetD6349ENV = "LayDetD6349ENV";
        public static string LayDetD6349VALUE = "LayDetD6349VALUE";

        public static string LayColD6349ENV = "LayColD6349ENV";
        public static string LayColD6349VALUE = "LayColD6349VALUE";

        public static string LayLT6349ENV = "LayLT6349ENV";
        public static string LayLT6349VALUE = "LayLT6349VALUE";

        // Default för SysLinjetyp
        public static string SysLT6349ENV = "SysLT6349ENV";
        public static string SysLT6349VALUE = "SysLT6349VALUE";

        // Default för radie for syslinetype
        public static string SysLT6349RENV = "SysLT6349RENV";
        public static string SysLT6349RVALUE = "SysLT6349RVALUE";

        public static string SysCol6349ENV = "SysCol6349ENV";
        public static string SysCol6349VALUE = "SysCol6349VALUE";

        public static string SysLTW6349ENV = "SysLTW6349ENV";
        public static string SysLTW6349VALUE = "SysLTW6349VALUE";

        // Default för Standardsystemlinetype63410 ***********************
        public static string SysName63410ENV = "SysName63410ENV";
        /// <summary>
        /// The last 634 group, suffix 63410. Like 62010 and 63110, the tenth group joins the base
        /// with "10" instead of using a separate counter.
        /// </summary>
        public static string SysName63410VALUE = "SysName63410VALUE";

        public static string LayCol63410ENV = "LayCol63410ENV";
        public static string LayCol63410VALUE = "LayCol63410VALUE";

        public static string LayDetD63410ENV = "LayDetD63410ENV";
        public static string LayDetD63410VALUE = "LayDetD63410VALUE";

        public static string LayColD63410ENV = "LayColD63410ENV";
        public static string LayColD63410VALUE = "LayColD63410VALUE";

        public static string LayLT63410ENV = "LayLT63410ENV";
        public static string LayLT63410VALUE = "LayLT63410VALUE";

        // Default för SysLinjetyp
        public static string SysLT63410ENV = "SysLT63410ENV";
        public static string SysLT63410VALUE = "SysLT63410VALUE";

        // Default för radie for syslinetype
        public static string SysLT63410RENV = "SysLT63410RENV";
        public static string SysLT63410RVALUE = "SysLT63410RVALUE";

        public static string SysCol63410ENV = "SysCol63410ENV";
        public static string SysCol63410VALUE = "SysCol63410VALUE";

        public static string SysLTW63410ENV = "SysLTW63410ENV";
        public static string SysLTW63410VALUE = "SysLTW63410VALUE";

        // Default för Systemlinetype 641
        public static string SysName641ENV = "SysName641ENV";
        /// <summary>
        /// Base group for 641, ten pairs, with SysLTW6411 second, the same shape as the earlier
        /// bases. It starts the first family whose number begins 64.
        /// </summary>
        public static string SysName641VALUE = "SysName641VALUE";

        public static string SysLTW6411ENV = "SysLTW6411ENV";
        /// <summary>
        /// SysLTW6411 is the 6411 number's only SysLTW key and sits in the 641 base group; the 6411
        /// group below ends with its SysCol pair.
        /// </summary>
        public static string SysLTW6411VALUE = "SysLTW6411VALUE";

        public static string LayDetD641ENV = "LayDetD641ENV";
        public static string LayDetD641VALUE = "LayDetD641VALUE";

        public static string LayColD641ENV = "LayColD641ENV";
        public static string LayColD641VALUE = "LayColD641VALUE";

        public static string LayCol641ENV = "LayCol641ENV";
        public static string LayCol641VALUE = "LayCol641VALUE";

        public static string LayLT641ENV = "LayLT641ENV";
        public static string LayLT641VALUE = "LayLT641VALUE";

        // Default för SysLinjetyp
        public static string SysLT641ENV = "SysLT641ENV";
        public static string SysLT641VALUE = "SysLT641VALUE";

        // Default för radie for syslinetype
        public static string SysLT641RENV = "SysLT641RENV";
        public static string SysLT641RVALUE = "SysLT641RVALUE";

        public static string SysCol641ENV = "SysCol641ENV";
        public static string SysCol641VALUE = "SysCol641VALUE";

        public static string SysLTW641ENV = "SysLTW641ENV";
        public static string SysLTW641VALUE = "SysLTW641VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6411ENV = "SysName6411ENV";
        /// <summary>
        /// The 6411 group, eight pairs, with LayDetD, LayColD and LayCol in that order after
        /// SysName.
        /// </summary>
        public static string SysName6411VALUE = "SysName6411VALUE";

        public static string LayDetD6411ENV = "LayDetD6411ENV";
        public static string LayDetD6411VALUE = "LayDetD6411VALUE";

        public static string LayColD6411ENV = "LayColD6411ENV";
        public static string LayColD6411VALUE = "LayColD6411VALUE";

        public static string LayCol6411ENV = "LayCol6411ENV";
        public static string LayCol6411VALUE = "LayCol6411VALUE";

        public static string LayLT6411ENV = "LayLT6411ENV";
        public static string LayLT6411VALUE = "LayLT6411VALUE";

        // Default för SysLinjetyp
        public static string SysLT6411ENV = "SysLT6411ENV";
        public static string SysLT6411VALUE = "SysLT6411VALUE";

        // Default för radie for syslinetype
        public static string SysLT6411RENV = "SysLT6411RENV";
        public static string SysLT6411RVALUE = "SysLT6411RVALUE";

        public static string SysCol6411ENV = "SysCol6411ENV";
        public static string SysCol6411VALUE = "SysCol6411VALUE";

        // Default för Systemlinetype 634
        public static string SysName6412ENV = "SysName6412ENV";
        /// <summary>
        /// Keys for 6412, nine pairs. Each of the eighteen literals equals its field name, so the
        /// identifier text and the key text are the same.
        /// </summary>
        public static string SysName6412VALUE = "SysName6412VALUE";

        public static string LayCol6412ENV = "LayCol6412ENV";
        public static string LayCol6412VALUE = "LayCol6412VALUE";

        public static string LayDetD6412ENV = "LayDetD6412ENV";
        public static string LayDetD6412VALUE = "LayDetD6412VALUE";

        public static string LayColD6412ENV = "LayColD6412ENV";
        public static string LayColD6412VALUE = "LayColD6412VALUE";

        public static string LayLT6412ENV = "LayLT6412ENV";
        public static string LayLT6412VALUE = "LayLT6412VALUE";

        // Default för SysLinjetyp
        public static string SysLT6412ENV = "SysLT6412ENV";
        public static string SysLT6412VALUE = "SysLT6412VALUE";

        // Default för radie for syslinetype
        public static string SysLT6412RENV = "SysLT6412RENV";
        public static string SysLT6412RVALUE = "SysLT6412RVALUE";

        public static string SysCol6412ENV = "SysCol6412ENV";
        public static string SysCol6412VALUE = "SysCol6412VALUE";

        public static string SysLTW6412ENV = "SysLTW6412ENV";
        public static string SysLTW6412VALUE = "SysLTW6412VALUE";

        // Default för SysLinjetyp6413
        public static string SysName6413ENV = "SysName6413ENV";
        /// <summary>
        /// The 6413 group. A prefix match on "SysLT6413" catches the SysLT key, its R partner and
        /// the SysLTW key, since all three texts begin with those characters.
        /// </summary>
        public static string SysName6413VALUE = "SysName6413VALUE";

        public static string LayCol6413ENV = "LayCol6413ENV";
        public static string LayCol6413VALUE = "LayCol6413VALUE";

        public static string LayDetD6413ENV = "LayDetD6413ENV";
        public static string LayDetD6413VALUE = "LayDetD6413VALUE";

        public static string LayColD6413ENV = "LayColD6413ENV";
        public static string LayColD6413VALUE = "LayColD6413VALUE";

        public static string LayLT6413ENV = "LayLT6413ENV";
        public static string LayLT6413VALUE = "LayLT6413VALUE";

        // Default för SysLinjetyp
        public static string SysLT6413ENV = "SysLT6413ENV";
        public static string SysLT6413VALUE = "SysLT6413VALUE";

        // Default för radie for syslinetype
        public static string SysLT6413RENV = "SysLT6413RENV";
        public static string SysLT6413RVALUE = "SysLT6413RVALUE";

        public static string SysCol6413ENV = "SysCol6413ENV";
        public static string SysCol6413VALUE = "SysCol6413VALUE";

        public static string SysLTW6413ENV = "SysLTW6413ENV";
        public static string SysLTW6413VALUE = "SysLTW6413VALUE";

        // Default för Systemlinetype 644
        public static string SysName6414ENV = "SysName6414ENV";
        /// <summary>
        /// Keys for 6414, nine pairs in the usual numbered-group order. Order inside the group has
        /// no effect on any lookup.
        /// </summary>
        public static string SysName6414VALUE = "SysName6414VALUE";

        public static string LayCol6414ENV = "LayCol6414ENV";
        public static string LayCol6414VALUE = "LayCol6414VALUE";

        public static string LayDetD6414ENV = "LayDetD6414ENV";
        public static string LayDetD6414VALUE = "LayDetD6414VALUE";

        public static string LayColD6414ENV = "LayColD6414ENV";
        public static string LayColD6414VALUE = "LayColD6414VALUE";

        public static string LayLT6414ENV = "LayLT6414ENV";
        public static string LayLT6414VALUE = "LayLT6414VALUE";

        // Default för SysLinjetyp
        public static string SysLT6414ENV = "SysLT6414ENV";
        public static string SysLT6414VALUE = "SysLT6414VALUE";

        // Default för radie for syslinetype
        public static string SysLT6414RENV = "SysLT6414RENV";
        public static string SysLT6414RVALUE = "SysLT6414RVALUE";

        public static string SysCol6414ENV = "SysCol6414ENV";
        public static string SysCol6414VALUE = "SysCol6414VALUE";

        public static string SysLTW6414ENV = "SysLTW6414ENV";
        public static string SysLTW6414VALUE = "SysLTW6414VALUE";

        // Default för SysLinjetyp6415
        public static string SysName6415ENV = "SysName6415ENV";
        /// <summary>
        /// The 6415 group. Its keys are plain fields rather than properties, so reading one runs no
        /// code, and assigning one raises no notice to other readers.
        /// </summary>
        public static string SysName6415VALUE = "SysName6415VALUE";

        public static string LayCol6415ENV = "LayCol6415ENV";
        public static string LayCol6415VALUE = "LayCol6415VALUE";

        public static string LayDetD6415ENV = "LayDetD6415ENV";
        public static string LayDetD6415VALUE = "LayDetD6415VALUE";

        public static string LayColD6415ENV = "LayColD6415ENV";
        public static string LayColD6415VALUE = "LayColD6415VALUE";

        public static string LayLT6415ENV = "LayLT6415ENV";
        public static string LayLT6415VALUE = "LayLT6415VALUE";

        // Default för SysLinjetyp
        public static string SysLT6415ENV = "SysLT6415ENV";
        public static string SysLT6415VALUE = "SysLT6415VALUE";

        // Default för radie for syslinetype
        public static string SysLT6415RENV = "SysLT6415RENV";
        public static string SysLT6415RVALUE = "SysLT6415RVALUE";

        public static string SysCol6415ENV = "SysCol6415ENV";
        public static string SysCol6415VALUE = "SysCol6415VALUE";

        public static string SysLTW6415ENV = "SysLTW6415ENV";
        public static string SysLTW6415VALUE = "SysLTW6415VALUE";

        // Default för Systemlinetype 646
        public static string SysName6416ENV = "SysName6416ENV";
        /// <summary>
        /// Keys for 6416, nine pairs, from "SysName6416ENV" to "SysLTW6416VALUE".
        /// </summary>
        public static string SysName6416VALUE = "SysName6416VALUE";

        public static string LayCol6416ENV = "LayCol6416ENV";
        public static string LayCol6416VALUE = "LayCol6416VALUE";

        public static string LayDetD6416ENV = "LayDetD6416ENV";
        public static string LayDetD6416VALUE = "LayDetD6416VALUE";

        public static string LayColD6416ENV = "LayColD6416ENV";
        public static string LayColD6416VALUE = "LayColD6416VALUE";

        public static string LayLT6416ENV = "LayLT6416ENV";
        public static string LayLT6416VALUE = "LayLT6416VALUE";

        // Default för SysLinjetyp
        public static string SysLT6416ENV = "SysLT6416ENV";
        public static string SysLT6416VALUE = "SysLT6416VALUE";

        // Default för radie for syslinetype
        public static string SysLT6416RENV = "SysLT6416RENV";
        public static string SysLT6416RVALUE = "SysLT6416RVALUE";

        public static string SysCol6416ENV = "SysCol6416ENV";
        public static string SysCol6416VALUE = "SysCol6416VALUE";

        public static string SysLTW6416ENV = "SysLTW6416ENV";
        public static string SysLTW6416VALUE = "SysLTW6416VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6417ENV = "SysName6417ENV";
        /// <summary>
        /// The 6417 group. "LayLT6417ENV" and "LayLT6417VALUE" are its LayLT texts; each differs
        /// from its partner only in the ending.
        /// </summary>
        public static string SysName6417VALUE = "SysName6417VALUE";

        public static string LayCol6417ENV = "LayCol6417ENV";
        public static string LayCol6417VALUE = "LayCol6417VALUE";

        public static string LayDetD6417ENV = "LayDetD6417ENV";
        public static string LayDetD6417VALUE = "LayDetD6417VALUE";

        public static string LayColD6417ENV = "LayColD6417ENV";
        public static string LayColD6417VALUE = "LayColD6417VALUE";

        public static string LayLT6417ENV = "LayLT6417ENV";
        public static string LayLT6417VALUE = "LayLT6417VALUE";

        // Default för SysLinjetyp
        public static string SysLT6417ENV = "SysLT6417ENV";
        public static string SysLT6417VALUE = "SysLT6417VALUE";

        // Default för radie for syslinetype
        public static string SysLT6417RENV = "SysLT6417RENV";
        public static string SysLT6417RVALUE = "SysLT6417RVALUE";

        public static string SysCol6417ENV = "SysCol6417ENV";
        public static string SysCol6417VALUE = "SysCol6417VALUE";

        public static string SysLTW6417ENV = "SysLTW6417ENV";
        public static string SysLTW6417VALUE = "SysLTW6417VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6418ENV = "SysName6418ENV";
        /// <summary>
        /// Keys for 6418, nine pairs. A typo in one of these field names fails to compile, while
        /// the same typo in a raw string would compile and ask for another key.
        /// </summary>
        public static string SysName6418VALUE = "SysName6418VALUE";

        public static string LayCol6418ENV = "LayCol6418ENV";
        public static string LayCol6418VALUE = "LayCol6418VALUE";

        public static string LayDetD6418ENV = "LayDetD6418ENV";
        public static string LayDetD6418VALUE = "LayDetD6418VALUE";

        public static string LayColD6418ENV = "LayColD6418ENV";
        public static string LayColD6418VALUE = "LayColD6418VALUE";

        public static string LayLT6418ENV = "LayLT6418ENV";
        public static string LayLT6418VALUE = "LayLT6418VALUE";

        // Default för SysLinjetyp
        public static string SysLT6418ENV = "SysLT6418ENV";
        public static string SysLT6418VALUE = "SysLT6418VALUE";

        // Default för radie for syslinetype
        public static string SysLT6418RENV = "SysLT6418RENV";
        public static string SysLT6418RVALUE = "SysLT6418RVALUE";

        public static string SysCol6418ENV = "SysCol6418ENV";
        public static string SysCol6418VALUE = "SysCol6418VALUE";

        public static string SysLTW6418ENV = "SysLTW6418ENV";
        public static string SysLTW6418VALUE = "SysLTW6418VALUE";

        // Default för Systemlinetype6383
        public static string SysName6419ENV = "SysName6419ENV";
        /// <summary>
        /// The 6419 group, ninth numbered group of the 641 family, with eighteen string fields.
        /// </summary>
        public static string SysName6419VALUE = "SysName6419VALUE";

        public static string LayCol6419ENV = "LayCol6419ENV";
        public static string LayCol6419VALUE = "LayCol6419VALUE";

        public static string LayDetD6419ENV = "LayDetD6419ENV";
        public static string LayDetD6419VALUE = "LayDetD6419VALUE";

        public static string LayColD6419ENV = "LayColD6419ENV";
        public static string LayColD6419VALUE = "LayColD6419VALUE";

        public static string LayLT6419ENV = "LayLT6419ENV";
        public static string LayLT6419VALUE = "LayLT6419VALUE";

        // Default för SysLinjetyp
        public static string SysLT6419ENV = "SysLT6419ENV";
        public static string SysLT6419VALUE = "SysLT6419VALUE";

        // Default för radie for syslinetype
        public static string SysLT6419RENV = "SysLT6419RENV";
        public static string SysLT6419RVALUE = "SysLT6419RVALUE";

        public static string SysCol6419ENV = "SysCol6419ENV";
        public static string SysCol6419VALUE = "SysCol6419VALUE";

        public static string SysLTW6419ENV = "SysLTW6419ENV";
        public static string SysLTW6419VALUE = "SysLTW6419VALUE";

        // Default för Standardsystemlinetype64110 ***********************
        public static string SysName64110ENV = "SysName64110ENV";
        /// <summary>
        /// The last 641 group, suffix 64110 from "641" and "10". Its name key "SysName64110ENV"
        /// begins with "SysName6411".
        /// </summary>
        public static string SysName64110VALUE = "SysName64110VALUE";

        public static string LayCol64110ENV = "LayCol64110ENV";
        public static string LayCol64110VALUE = "LayCol64110VALUE";

        public static string LayDetD64110ENV = "LayDetD64110ENV";
        public static string LayDetD64110VALUE = "LayDetD64110VALUE";

        public static string LayColD64110ENV = "LayColD64110ENV";
        public static string LayColD64110VALUE = "LayColD64110VALUE";

        public static string LayLT64110ENV = "LayLT64110ENV";
        public static string LayLT64110VALUE = "LayLT64110VALUE";

        // Default för SysLinjetyp
        public static string SysLT64110ENV = "SysLT64110ENV";
        public static string SysLT64110VALUE = "SysLT64110VALUE";

        // Default för radie for syslinetype
        public static string SysLT64110RENV = "SysLT64110RENV";
        public static string SysLT64110RVALUE = "SysLT64110RVALUE";

        public static string SysCol64110ENV = "SysCol64110ENV";
        public static string SysCol64110VALUE = "SysCol64110VALUE";

        public static string SysLTW64110ENV = "SysLTW64110ENV";
        public static string SysLTW64110VALUE = "SysLTW64110VALUE";

        // Default för Systemlinetype 643
        public static string SysName643ENV = "SysName643ENV";
        /// <summary>
        /// Base group for 643, ten pairs, with SysLTW6431 second. Its keys carry only "643", for
        /// example "SysLT643RENV" for the R key.
        /// </summary>
        public static string SysName643VALUE = "SysName643VALUE";

        public static string SysLTW6431ENV = "SysLTW6431ENV";
        /// <summary>
        /// SysLTW6431 is declared with the 643 base, and the 6431 group has no SysLTW pair. Moving
        /// the declaration would not change its text or any lookup.
        /// </summary>
        public static string SysLTW6431VALUE = "SysLTW6431VALUE";

        public static string LayDetD643ENV = "LayDetD643ENV";
        public static string LayDetD643VALUE = "LayDetD643VALUE";

        public static string LayColD643ENV = "LayColD643ENV";
        public static string LayColD643VALUE = "LayColD643VALUE";

        public static string LayCol643ENV = "LayCol643ENV";
        public static string LayCol643VALUE = "LayCol643VALUE";

        public static string LayLT643ENV = "LayLT643ENV";
        public static string LayLT643VALUE = "LayLT643VALUE";

        // Default för SysLinjetyp
        public static string SysLT643ENV = "SysLT643ENV";
        public static string SysLT643VALUE = "SysLT643VALUE";

        // Default för radie for syslinetype
        public static string SysLT643RENV = "SysLT643RENV";
        public static string SysLT643RVALUE = "SysLT643RVALUE";

        public static string SysCol643ENV = "SysCol643ENV";
        public static string SysCol643VALUE = "SysCol643VALUE";

        public static string SysLTW643ENV = "SysLTW643ENV";
        public static string SysLTW643VALUE = "SysLTW643VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6431ENV = "SysName6431ENV";
        /// <summary>
        /// The 6431 group, eight pairs ending with SysCol and no SysLTW pair.
        /// </summary>
        public static string SysName6431VALUE = "SysName6431VALUE";

        public static string LayDetD6431ENV = "LayDetD6431ENV";
        public static string LayDetD6431VALUE = "LayDetD6431VALUE";

        public static string LayColD6431ENV = "LayColD6431ENV";
        public static string LayColD6431VALUE = "LayColD6431VALUE";

        public static string LayCol6431ENV = "LayCol6431ENV";
        public static string LayCol6431VALUE = "LayCol6431VALUE";

        public static string LayLT6431ENV = "LayLT6431ENV";
        public static string LayLT6431VALUE = "LayLT6431VALUE";

        // Default för SysLinjetyp
        public static string SysLT6431ENV = "SysLT6431ENV";
        public static string SysLT6431VALUE = "SysLT6431VALUE";

        // Default för radie for syslinetype
        public static string SysLT6431RENV = "SysLT6431RENV";
        public static string SysLT6431RVALUE = "SysLT6431RVALUE";

        public static string SysCol6431ENV = "SysCol6431ENV";
        public static string SysCol6431VALUE = "SysCol6431VALUE";

        // Default för Systemlinetype 634
        public static string SysName6432ENV = "SysName6432ENV";
        /// <summary>
        /// Keys for 6432, nine pairs. Every literal here is set once, when the class is first used;
        /// any later change comes from an assignment somewhere in the program.
        /// </summary>
        public static string SysName6432VALUE = "SysName6432VALUE";

        public static string LayCol6432ENV = "LayCol6432ENV";
        public static string LayCol6432VALUE = "LayCol6432VALUE";

        public static string LayDetD6432ENV = "LayDetD6432ENV";
        public static string LayDetD6432VALUE = "LayDetD6432VALUE";

        public static string LayColD6432ENV = "LayColD6432ENV";
        public static string LayColD6432VALUE = "LayColD6432VALUE";

        public static string LayLT6432ENV = "LayLT6432ENV";
        public static string LayLT6432VALUE = "LayLT6432VALUE";

        // Default för SysLinjetyp
        public static string SysLT6432ENV = "SysLT6432ENV";
        public static string SysLT6432VALUE = "SysLT6432VALUE";

        // Default för radie for syslinetype
        public static string SysLT6432RENV = "SysLT6432RENV";
        public static string SysLT6432RVALUE = "SysLT6432RVALUE";

        public static string SysCol6432ENV = "SysCol6432ENV";
        public static string SysCol6432VALUE = "SysCol6432VALUE";

        public static string SysLTW6432ENV = "SysLTW6432ENV";
        public static string SysLTW6432VALUE = "SysLTW6432VALUE";

        // Default för SysLinjetyp6433
        public static string SysName6433ENV = "SysName6433ENV";
        /// <summary>
        /// The 6433 group, nine pairs. The colour-prefixed keys SysCol, LayCol and LayColD give
        /// "SysCol6433ENV", "LayCol6433ENV" and "LayColD6433ENV", three different texts.
        /// </summary>
        public static string SysName6433VALUE = "SysName6433VALUE";

        public static string LayCol6433ENV = "LayCol6433ENV";
        public static string LayCol6433VALUE = "LayCol6433VALUE";

        public static string LayDetD6433ENV = "LayDetD6433ENV";
        public static string LayDetD6433VALUE = "LayDetD6433VALUE";

        public static string LayColD6433ENV = "LayColD6433ENV";
        public static string LayColD6433VALUE = "LayColD6433VALUE";

        public static string LayLT6433ENV = "LayLT6433ENV";
        public static string LayLT6433VALUE = "LayLT6433VALUE";

        // Default för SysLinjetyp
        public static string SysLT6433ENV = "SysLT6433ENV";
        public static string SysLT6433VALUE = "SysLT6433VALUE";

        // Default för radie for syslinetype
        public static string SysLT6433RENV = "SysLT6433RENV";
        public static string SysLT6433RVALUE = "SysLT6433RVALUE";

        public static string SysCol6433ENV = "SysCol6433ENV";
        public static string SysCol6433VALUE = "SysCol6433VALUE";

        public static string SysLTW6433ENV = "SysLTW6433ENV";
        public static string SysLTW6433VALUE = "SysLTW6433VALUE";

        // Default för Systemlinetype 636
        public static string SysName6434ENV = "SysName6434ENV";
        /// <summary>
        /// Keys for 6434, nine pairs in the usual order. These fields are not grouped into an
        /// array, so code that iterates over a group has to list the fields itself.
        /// </summary>
        public static string SysName6434VALUE = "SysName6434VALUE";

        public static string LayCol6434ENV = "LayCol6434ENV";
        public static string LayCol6434VALUE = "LayCol6434VALUE";

        public static string LayDetD6434ENV = "LayDetD6434ENV";
        public static string LayDetD6434VALUE = "LayDetD6434VALUE";

        public static string LayColD6434ENV = "LayColD6434ENV";
        public static string LayColD6434VALUE = "LayColD6434VALUE";

        public static string LayLT6434ENV = "LayLT6434ENV";
        public static string LayLT6434VALUE = "LayLT6434VALUE";

        // Default för SysLinjetyp
        public static string SysLT6434ENV = "SysLT6434ENV";
        public static string SysLT6434VALUE = "SysLT6434VALUE";

        // Default för radie for syslinetype
        public static string SysLT6434RENV = "SysLT6434RENV";
        public static string SysLT6434RVALUE = "SysLT6434RVALUE";

        public static string SysCol6434ENV = "SysCol6434ENV";
        public static string SysCol6434VALUE = "SysCol6434VALUE";

        public static string SysLTW6434ENV = "SysLTW6434ENV";
        public static string SysLTW6434VALUE = "SysLTW6434VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6435ENV = "SysName6435ENV";
        /// <summary>
        /// The 6435 group. Since the fields are public and writable, code that needs the key text
        /// kept as declared depends on no other code assigning them.
        /// </summary>
        public static string SysName6435VALUE = "SysName6435VALUE";

        public static string LayCol6435ENV = "LayCol6435ENV";
        public static string LayCol6435VALUE = "LayCol6435VALUE";

        public static string LayDetD6435ENV = "LayDetD6435ENV";
        public static string LayDetD6435VALUE = "LayDetD6435VALUE";

        public static string LayColD6435ENV = "LayColD6435ENV";
        public static string LayColD6435VALUE = "LayColD6435VALUE";

        public static string LayLT6435ENV = "LayLT6435ENV";
        public static string LayLT6435VALUE = "LayLT6435VALUE";

        // Default för SysLinjetyp
        public static string SysLT6435ENV = "SysLT6435ENV";
        public static string SysLT6435VALUE = "SysLT6435VALUE";

        // Default för radie for syslinetype
        public static string SysLT6435RENV = "SysLT6435RENV";
        public static string SysLT6435RVALUE = "SysLT6435RVALUE";

        public static string SysCol6435ENV = "SysCol6435ENV";
        public static string SysCol6435VALUE = "SysCol6435VALUE";

        public static string SysLTW6435ENV = "SysLTW6435ENV";
        public static string SysLTW6435VALUE = "SysLTW6435VALUE";

        // Default för Systemlinetype6447
        public static string SysName6436ENV = "SysName6436ENV";
        /// <summary>
        /// Keys for 6436, nine pairs. The number to go by is the one carried by every field name in
        /// the group.
        /// </summary>
        public static string SysName6436VALUE = "SysName6436VALUE";

        public static string LayCol6436ENV = "LayCol6436ENV";
        public static string LayCol6436VALUE = "LayCol6436VALUE";

        public static string LayDetD6436ENV = "LayDetD6436ENV";
        public static string LayDetD6436VALUE = "LayDetD6436VALUE";

        public static string LayColD6436ENV = "LayColD6436ENV";
        public static string LayColD6436VALUE = "LayColD6436VALUE";

        public static string LayLT6436ENV = "LayLT6436ENV";
        public static string LayLT6436VALUE = "LayLT6436VALUE";

        // Default för SysLinjetyp
        public static string SysLT6436ENV = "SysLT6436ENV";
        public static string SysLT6436VALUE = "SysLT6436VALUE";

        // Default för radie for syslinetype
        public static string SysLT6436RENV = "SysLT6436RENV";
        public static string SysLT6436RVALUE = "SysLT6436RVALUE";

        public static string SysCol6436ENV = "SysCol6436ENV";
        public static string SysCol6436VALUE = "SysCol6436VALUE";

        public static string SysLTW6436ENV = "SysLTW6436ENV";
        public static string SysLTW6436VALUE = "SysLTW6436VALUE";

        // Default för SysLinjetyp6337
        public static string SysName6437ENV = "SysName6437ENV";
        /// <summary>
        /// The 6437 group, nine pairs, from "SysName6437ENV" to "SysLTW6437VALUE".
        /// </summary>
        public static string SysName6437VALUE = "SysName6437VALUE";

        public static string LayCol6437ENV = "LayCol6437ENV";
        public static string LayCol6437VALUE = "LayCol6437VALUE";

        public static string LayDetD6437ENV = "LayDetD6437ENV";
        public static string LayDetD6437VALUE = "LayDetD6437VALUE";

        public static string LayColD6437ENV = "LayColD6437ENV";
        public static string LayColD6437VALUE = "LayColD6437VALUE";

        public static string LayLT6437ENV = "LayLT6437ENV";
        public static string LayLT6437VALUE = "LayLT6437VALUE";

        // Default för SysLinjetyp
        public static string SysLT6437ENV = "SysLT6437ENV";
        public static string SysLT6437VALUE = "SysLT6437VALUE";

        // Default för radie for syslinetype
        public static string SysLT6437RENV = "SysLT6437RENV";
        public static string SysLT6437RVALUE = "SysLT6437RVALUE";

        public static string SysCol6437ENV = "SysCol6437ENV";
        public static string SysCol6437VALUE = "SysCol6437VALUE";

        public static string SysLTW6437ENV = "SysLTW6437ENV";
        public static string SysLTW6437VALUE = "SysLTW6437VALUE";

        // Default för Systemlinetype6338
        public static string SysName6438ENV = "SysName6438ENV";
        /// <summary>
        /// Keys for 6438. Its R pair, "SysLT6438RENV" and "SysLT6438RVALUE", follows the plain
        /// SysLT pair straight away.
        /// </summary>
        public static string SysName6438VALUE = "SysName6438VALUE";

        public static string LayCol6438ENV = "LayCol6438ENV";
        public static string LayCol6438VALUE = "LayCol6438VALUE";

        public static string LayDetD6438ENV = "LayDetD6438ENV";
        public static string LayDetD6438VALUE = "LayDetD6438VALUE";

        public static string LayColD6438ENV = "LayColD6438ENV";
        public static string LayColD6438VALUE = "LayColD6438VALUE";

        public static string LayLT6438ENV = "LayLT6438ENV";
        public static string LayLT6438VALUE = "LayLT6438VALUE";

        // Default för SysLinjetyp
        public static string SysLT6438ENV = "SysLT6438ENV";
        public static string SysLT6438VALUE = "SysLT6438VALUE";

        // Default för radie for syslinetype
        public static string SysLT6438RENV = "SysLT6438RENV";
        public static string SysLT6438RVALUE = "SysLT6438RVALUE";

        public static string SysCol6438ENV = "SysCol6438ENV";
        public static string SysCol6438VALUE = "SysCol6438VALUE";

        public static string SysLTW6438ENV = "SysLTW6438ENV";
        public static string SysLTW6438VALUE = "SysLTW6438VALUE";

        // Default för Standardsystemlinetype6439 ***********************
        public static string SysName6439ENV = "SysName6439ENV";
        /// <summary>
        /// The 6439 group, ninth of the 643 family. It is laid out like the other numbered groups
        /// from 2 to 10.
        /// </summary>
        public static string SysName6439VALUE = "SysName6439VALUE";

        public static string LayCol6439ENV = "LayCol6439ENV";
        public static string LayCol6439VALUE = "LayCol6439VALUE";

        public static string LayDetD6439ENV = "LayDetD6439ENV";
        public static string LayDetD6439VALUE = "LayDetD6439VALUE";

        public static string LayColD6439ENV = "LayColD6439ENV";
        public static string LayColD6439VALUE = "LayColD6439VALUE";

        public static string LayLT6439ENV = "LayLT6439ENV";
        public static string LayLT6439VALUE = "LayLT6439VALUE";

        // Default för SysLinjetyp
        public static string SysLT6439ENV = "SysLT6439ENV";
        public static string SysLT6439VALUE = "SysLT6439VALUE";

        // Default för radie for syslinetype
        public static string SysLT6439RENV = "SysLT6439RENV";
        public static string SysLT6439RVALUE = "SysLT6439RVALUE";

        public static string SysCol6439ENV = "SysCol6439ENV";
        public static string SysCol6439VALUE = "SysCol6439VALUE";

        public static string SysLTW6439ENV = "SysLTW6439ENV";
        public static string SysLTW6439VALUE = "SysLTW6439VALUE";

        // Default för Standardsystemlinetype64310 ***********************
        public static string SysName64310ENV = "SysName64310ENV";
        /// <summary>
        /// The last 643 group, suffix 64310 from "643" and "10". Its texts are distinct from the
        /// 6431 texts, though they share the first characters.
        /// </summary>
        public static string SysName64310VALUE = "SysName64310VALUE";

        public static string LayCol64310ENV = "LayCol64310ENV";
        public static string LayCol64310VALUE = "LayCol64310VALUE";

        public static string LayDetD64310ENV = "LayDetD64310ENV";
        public static string LayDetD64310VALUE = "LayDetD64310VALUE";

        public static string LayColD64310ENV = "LayColD64310ENV";
        public static string LayColD64310VALUE = "LayColD64310VALUE";

        public static string LayLT64310ENV = "LayLT64310ENV";
        public static string LayLT64310VALUE = "LayLT64310VALUE";

        // Default för SysLinjetyp
        public static string SysLT64310ENV = "SysLT64310ENV";
        public static string SysLT64310VALUE = "SysLT64310VALUE";

        // Default för radie for syslinetype
        public static string SysLT64310RENV = "SysLT64310RENV";
        public static string SysLT64310RVALUE = "SysLT64310RVALUE";

        public static string SysCol64310ENV = "SysCol64310ENV";
        public static string SysCol64310VALUE = "SysCol64310VALUE";

        public static string SysLTW64310ENV = "SysLTW64310ENV";
        public static string SysLTW64310VALUE = "SysLTW64310VALUE";

        // Default för Systemlinetype 646
        public static string SysName644ENV = "SysName644ENV";
        /// <summary>
        /// Base group for 644, ten pairs, with SysLTW6441 second. Its keys end in "644ENV" or
        /// "644VALUE", plus the R forms.
        /// </summary>
        public static string SysName644VALUE = "SysName644VALUE";

        public static string SysLTW6441ENV = "SysLTW6441ENV";
        /// <summary>
        /// SysLTW6441 is the 6441 number's SysLTW key, declared in the 644 base group rather than
        /// in the 6441 group below.
        /// </summary>
        public static string SysLTW6441VALUE = "SysLTW6441VALUE";

        public static string LayDetD644ENV = "LayDetD644ENV";
        public static string LayDetD644VALUE = "LayDetD644VALUE";

        public static string LayColD644ENV = "LayColD644ENV";
        public static string LayColD644VALUE = "LayColD644VALUE";

        public static string LayCol644ENV = "LayCol644ENV";
        public static string LayCol644VALUE = "LayCol644VALUE";

        public static string LayLT644ENV = "LayLT644ENV";
        public static string LayLT644VALUE = "LayLT644VALUE";

        // Default för SysLinjetyp
        public static string SysLT644ENV = "SysLT644ENV";
        public static string SysLT644VALUE = "SysLT644VALUE";

        // Default för radie for syslinetype
        public static string SysLT644RENV = "SysLT644RENV";
        public static string SysLT644RVALUE = "SysLT644RVALUE";

        public static string SysCol644ENV = "SysCol644ENV";
        public static string SysCol644VALUE = "SysCol644VALUE";

        public static string SysLTW644ENV = "SysLTW644ENV";
        public static string SysLTW644VALUE = "SysLTW644VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6441ENV = "SysName6441ENV";
        /// <summary>
        /// The 6441 group, eight pairs. Like every first numbered group it ends with SysCol.
        /// </summary>
        public static string SysName6441VALUE = "SysName6441VALUE";

        public static string LayDetD6441ENV = "LayDetD6441ENV";
        public static string LayDetD6441VALUE = "LayDetD6441VALUE";

        public static string LayColD6441ENV = "LayColD6441ENV";
        public static string LayColD6441VALUE = "LayColD6441VALUE";

        public static string LayCol6441ENV = "LayCol6441ENV";
        public static string LayCol6441VALUE = "LayCol6441VALUE";

        public static string LayLT6441ENV = "LayLT6441ENV";
        public static string LayLT6441VALUE = "LayLT6441VALUE";

        // Default för SysLinjetyp
        public static string SysLT6441ENV = "SysLT6441ENV";
        public static string SysLT6441VALUE = "SysLT6441VALUE";

        // Default för radie for syslinetype
        public static string SysLT6441RENV = "SysLT6441RENV";
        public static string SysLT6441RVALUE = "SysLT6441RVALUE";

        public static string SysCol6441ENV = "SysCol6441ENV";
        public static string SysCol6441VALUE = "SysCol6441VALUE";

        // Default för Systemlinetype 634
        public static string SysName6442ENV = "SysName6442ENV";
        /// <summary>
        /// Keys for 6442, nine pairs. Each literal equals its field name, so "LayDetD6442ENV" is
        /// both the identifier and the key text.
        /// </summary>
        public static string SysName6442VALUE = "SysName6442VALUE";

        public static string LayCol6442ENV = "LayCol6442ENV";
        public static string LayCol6442VALUE = "LayCol6442VALUE";

        public static string LayDetD6442ENV = "LayDetD6442ENV";
        public static string LayDetD6442VALUE = "LayDetD6442VALUE";

        public static string LayColD6442ENV = "LayColD6442ENV";
        public static string LayColD6442VALUE = "LayColD6442VALUE";

        public static string LayLT6442ENV = "LayLT6442ENV";
        public static string LayLT6442VALUE = "LayLT6442VALUE";

        // Default för SysLinjetyp
        public static string SysLT6442ENV = "SysLT6442ENV";
        public static string SysLT6442VALUE = "SysLT6442VALUE";

        // Default för radie for syslinetype
        public static string SysLT6442RENV = "SysLT6442RENV";
        public static string SysLT6442RVALUE = "SysLT6442RVALUE";

        public static string SysCol6442ENV = "SysCol6442ENV";
        public static string SysCol6442VALUE = "SysCol6442VALUE";

        public static string SysLTW6442ENV = "SysLTW6442ENV";
        public static string SysLTW6442VALUE = "SysLTW6442VALUE";

        // Default för Systemlinetype6443
        public static string SysName6443ENV = "SysName6443ENV";
        /// <summary>
        /// The 6443 group, nine pairs. Get passes the key through unchanged, so the text held here
        /// is exactly what the bag is asked for.
        /// </summary>
        public static string SysName6443VALUE = "SysName6443VALUE";

        public static string LayCol6443ENV = "LayCol6443ENV";
        public static string LayCol6443VALUE = "LayCol6443VALUE";

        public static string LayDetD6443ENV = "LayDetD6443ENV";
        public static string LayDetD6443VALUE = "LayDetD6443VALUE";

        public static string LayColD6443ENV = "LayColD6443ENV";
        public static string LayColD6443VALUE = "LayColD6443VALUE";

        public static string LayLT6443ENV = "LayLT6443ENV";
        public static string LayLT6443VALUE = "LayLT6443VALUE";

        // Default för SysLinjetyp
        public static string SysLT6443ENV = "SysLT6443ENV";
        public static string SysLT6443VALUE = "SysLT6443VALUE";

        // Default för radie for syslinetype
        public static string SysLT6443RENV = "SysLT6443RENV";
        public static string SysLT6443RVALUE = "SysLT6443RVALUE";

        public static string SysCol6443ENV = "SysCol6443ENV";
        public static string SysCol6443VALUE = "SysCol6443VALUE";

        public static string SysLTW6443ENV = "SysLTW6443ENV";
        public static string SysLTW6443VALUE = "SysLTW6443VALUE";

        // Default för Systemlinetype644
        public static string SysName6444ENV = "SysName6444ENV";
        /// <summary>
        /// Keys for 6444, nine pairs in the usual order. "SysLTW6444ENV" begins with "SysLT6444",
        /// so a prefix search for the SysLT key finds it too.
        /// </summary>
        public static string SysName6444VALUE = "SysName6444VALUE";

        public static string LayCol6444ENV = "LayCol6444ENV";
        public static string LayCol6444VALUE = "LayCol6444VALUE";

        public static string LayDetD6444ENV = "LayDetD6444ENV";
        public static string LayDetD6444VALUE = "LayDetD6444VALUE";

        public static string LayColD6444ENV = "LayColD6444ENV";
        public static string LayColD6444VALUE = "LayColD6444VALUE";

        public static string LayLT6444ENV = "LayLT6444ENV";
        public static string LayLT6444VALUE = "LayLT6444VALUE";

        // Default för SysLinjetyp
        public static string SysLT6444ENV = "SysLT6444ENV";
        public static string SysLT6444VALUE = "SysLT6444VALUE";

        // Default för radie for syslinetype
        public static string SysLT6444RENV = "SysLT6444RENV";
        public static string SysLT6444RVALUE = "SysLT6444RVALUE";

        public static string SysCol6444ENV = "SysCol6444ENV";
        public static string SysCol6444VALUE = "SysCol6444VALUE";

        public static string SysLTW6444ENV = "SysLTW6444ENV";
        public static string SysLTW6444VALUE = "SysLTW6444VALUE";

        // Default för Standardsystemlinetype6445 ***********************
        public static string SysName6445ENV = "SysName6445ENV";
        /// <summary>
        /// The 6445 group. Its eighteen fields are separate statics; changing one does not change
        /// any other, including its own ENV or VALUE partner.
        /// </summary>
        public static string SysName6445VALUE = "SysName6445VALUE";

        public static string LayCol6445ENV = "LayCol6445ENV";
        public static string LayCol6445VALUE = "LayCol6445VALUE";

        public static string LayDetD6445ENV = "LayDetD6445ENV";
        public static string LayDetD6445VALUE = "LayDetD6445VALUE";

        public static string LayColD6445ENV = "LayColD6445ENV";
        public static string LayColD6445VALUE = "LayColD6445VALUE";

        public static string LayLT6445ENV = "LayLT6445ENV";
        public static string LayLT6445VALUE = "LayLT6445VALUE";

        // Default för SysLinjetyp
        public static string SysLT6445ENV = "SysLT6445ENV";
        public static string SysLT6445VALUE = "SysLT6445VALUE";

        // Default för radie for syslinetype
        public static string SysLT6445RENV = "SysLT6445RENV";
        public static string SysLT6445RVALUE = "SysLT6445RVALUE";

        public static string SysCol6445ENV = "SysCol6445ENV";
        public static string SysCol6445VALUE = "SysCol6445VALUE";

        public static string SysLTW6445ENV = "SysLTW6445ENV";
        public static string SysLTW6445VALUE = "SysLTW6445VALUE";

        // Default för Standardsystemlinetype6446 ***********************
        public static string SysName6446ENV = "SysName6446ENV";
        /// <summary>
        /// Keys for 6446, nine pairs from "SysName6446ENV" to "SysLTW6446VALUE".
        /// </summary>
        public static string SysName6446VALUE = "SysName6446VALUE";

        public static string LayCol6446ENV = "LayCol6446ENV";
        public static string LayCol6446VALUE = "LayCol6446VALUE";

        public static string LayDetD6446ENV = "LayDetD6446ENV";
        public static string LayDetD6446VALUE = "LayDetD6446VALUE";

        public static string LayColD6446ENV = "LayColD6446ENV";
        public static string LayColD6446VALUE = "LayColD6446VALUE";

        public static string LayLT6446ENV = "LayLT6446ENV";
        public static string LayLT6446VALUE = "LayLT6446VALUE";

        // Default för SysLinjetyp
        public static string SysLT6446ENV = "SysLT6446ENV";
        public static string SysLT6446VALUE = "SysLT6446VALUE";

        // Default för radie for syslinetype
        public static string SysLT6446RENV = "SysLT6446RENV";
        public static string SysLT6446RVALUE = "SysLT6446RVALUE";

        public static string SysCol6446ENV = "SysCol6446ENV";
        public static string SysCol6446VALUE = "SysCol6446VALUE";

        public static string SysLTW6446ENV = "SysLTW6446ENV";
        public static string SysLTW6446VALUE = "SysLTW6446VALUE";

        // Default för Standardsystemlinetype6447 ***********************
        public static string SysName6447ENV = "SysName6447ENV";
        /// <summary>
        /// The 6447 group. Nothing in the class checks that every group has the same prefixes; a
        /// missing pair would only show up at a call site that names it.
        /// </summary>
        public static string SysName6447VALUE = "SysName6447VALUE";

        public static string LayCol6447ENV = "LayCol6447ENV";
        public static string LayCol6447VALUE = "LayCol6447VALUE";

        public static string LayDetD6447ENV = "LayDetD6447ENV";
        public static string LayDetD6447VALUE = "LayDetD6447VALUE";

        public static string LayColD6447ENV = "LayColD6447ENV";
        public static string LayColD6447VALUE = "LayColD6447VALUE";

        public static string LayLT6447ENV = "LayLT6447ENV";
        public static string LayLT6447VALUE = "LayLT6447VALUE";

        // Default för SysLinjetyp
        public static string SysLT6447ENV = "SysLT6447ENV";
        public static string SysLT6447VALUE = "SysLT6447VALUE";

        // Default för radie for syslinetype
        public static string SysLT6447RENV = "SysLT6447RENV";
        public static string SysLT6447RVALUE = "SysLT6447RVALUE";

        public static string SysCol6447ENV = "SysCol6447ENV";
        public static string SysCol6447VALUE = "SysCol6447VALUE";

        public static string SysLTW6447ENV = "SysLTW6447ENV";
        public static string SysLTW6447VALUE = "SysLTW6447VALUE";

        // Default för Systemlinetype
        public static string SysName6448ENV = "SysName6448ENV";
        /// <summary>
        /// Keys for 6448, nine pairs. The VALUE text of each pair is built from the ENV text by
        /// swapping ENV for VALUE.
        /// </summary>
        public static string SysName6448VALUE = "SysName6448VALUE";

        public static string LayCol6448ENV = "LayCol6448ENV";
        public static string LayCol6448VALUE = "LayCol6448VALUE";

        public static string LayDetD6448ENV = "LayDetD6448ENV";
        public static string LayDetD6448VALUE = "LayDetD6448VALUE";

        public static string LayColD6448ENV = "LayColD6448ENV";
        public static string LayColD6448VALUE = "LayColD6448VALUE";

        public static string LayLT6448ENV = "LayLT6448ENV";
        public static string LayLT6448VALUE = "LayLT6448VALUE";

        // Default för SysLinjetyp
        public static string SysLT6448ENV = "SysLT6448ENV";
        public static string SysLT6448VALUE = "SysLT6448VALUE";

        // Default för radie for syslinetype
        public static string SysLT6448RENV = "SysLT6448RENV";
        public static string SysLT6448RVALUE = "SysLT6448RVALUE";

        public static string SysCol6448ENV = "SysCol6448ENV";
        public static string SysCol6448VALUE = "SysCol6448VALUE";

        public static string SysLTW6448ENV = "SysLTW6448ENV";
        public static string SysLTW6448VALUE = "SysLTW6448VALUE";

        // Default för SysLinjetyp6449
        public static string SysName6449ENV = "SysName6449ENV";
        /// <summary>
        /// The 6449 group, ninth of the 644 family, with eighteen string fields.
        /// </summary>
        public static string SysName6449VALUE = "SysName6449VALUE";

        public static string LayCol6449ENV = "LayCol6449ENV";
        public static string LayCol6449VALUE = "LayCol6449VALUE";

        public static string LayDetD6449ENV = "LayDetD6449ENV";
        public static string LayDetD6449VALUE = "LayDetD6449VALUE";

        public static string LayColD6449ENV = "LayColD6449ENV";
        public static string LayColD6449VALUE = "LayColD6449VALUE";

        public static string LayLT6449ENV = "LayLT6449ENV";
        public static string LayLT6449VALUE = "LayLT6449VALUE";

        // Default för SysLinjetyp
        public static string SysLT6449ENV = "SysLT6449ENV";
        public static string SysLT6449VALUE = "SysLT6449VALUE";

        // Default för radie for syslinetype
        public static string SysLT6449RENV = "SysLT6449RENV";
        public static string SysLT6449RVALUE = "SysLT6449RVALUE";

        public static string SysCol6449ENV = "SysCol6449ENV";
        public static string SysCol6449VALUE = "SysCol6449VALUE";

        public static string SysLTW6449ENV = "SysLTW6449ENV";
        public static string SysLTW6449VALUE = "SysLTW6449VALUE";

        // Default för Standardsystemlinetype64410 ***********************
        public static string SysName64410ENV = "SysName64410ENV";
        /// <summary>
        /// The last 644 group, suffix 64410 from "644" and "10". "SysName64410ENV" and
        /// "SysName6441ENV" differ by the 0 before ENV.
        /// </summary>
        public static string SysName64410VALUE = "SysName64410VALUE";

        public static string LayCol64410ENV = "LayCol64410ENV";
        public static string LayCol64410VALUE = "LayCol64410VALUE";

        public static string LayDetD64410ENV = "LayDetD64410ENV";
        public static string LayDetD64410VALUE = "LayDetD64410VALUE";

        public static string LayColD64410ENV = "LayColD64410ENV";
        public static string LayColD64410VALUE = "LayColD64410VALUE";

        public static string LayLT64410ENV = "LayLT64410ENV";
        public static string LayLT64410VALUE = "LayLT64410VALUE";

        // Default för SysLinjetyp
        public static string SysLT64410ENV = "SysLT64410ENV";
        public static string SysLT64410VALUE = "SysLT64410VALUE";

        // Default för radie for syslinetype
        public static string SysLT64410RENV = "SysLT64410RENV";
        public static string SysLT64410RVALUE = "SysLT64410RVALUE";

        public static string SysCol64410ENV = "SysCol64410ENV";
        public static string SysCol64410VALUE = "SysCol64410VALUE";

        public static string SysLTW64410ENV = "SysLTW64410ENV";
        public static string SysLTW64410VALUE = "SysLTW64410VALUE";

        // Default för Systemlinetype 646
        public static string SysName646ENV = "SysName646ENV";
        /// <summary>
        /// Base group for 646, ten pairs, with SysLTW6461 second. The same base number also appears
        /// in SYSTEM_646ENV in the first declaration, whose text is "SYSTEM_646".
        /// </summary>
        public static string SysName646VALUE = "SysName646VALUE";

        public static string SysLTW6461ENV = "SysLTW6461ENV";
        /// <summary>
        /// SysLTW6461 sits in the 646 base group; the 6461 group below has no SysLTW pair of its
        /// own.
        /// </summary>
        public static string SysLTW6461VALUE = "SysLTW6461VALUE";

        public static string LayDetD646ENV = "LayDetD646ENV";
        public static string LayDetD646VALUE = "LayDetD646VALUE";

        public static string LayColD646ENV = "LayColD646ENV";
        public static string LayColD646VALUE = "LayColD646VALUE";

        public static string LayCol646ENV = "LayCol646ENV";
        public static string LayCol646VALUE = "LayCol646VALUE";

        public static string LayLT646ENV = "LayLT646ENV";
        public static string LayLT646VALUE = "LayLT646VALUE";

        // Default för SysLinjetyp
        public static string SysLT646ENV = "SysLT646ENV";
        public static string SysLT646VALUE = "SysLT646VALUE";

        // Default för radie for syslinetype
        public static string SysLT646RENV = "SysLT646RENV";
        public static string SysLT646RVALUE = "SysLT646RVALUE";

        public static string SysCol646ENV = "SysCol646ENV";
        public static string SysCol646VALUE = "SysCol646VALUE";

        public static string SysLTW646ENV = "SysLTW646ENV";
        public static string SysLTW646VALUE = "SysLTW646VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6461ENV = "SysName6461ENV";
        /// <summary>
        /// The 6461 group, eight pairs ending with SysCol.
        /// </summary>
        public static string SysName6461VALUE = "SysName6461VALUE";

        public static string LayDetD6461ENV = "LayDetD6461ENV";
        public static string LayDetD6461VALUE = "LayDetD6461VALUE";

        public static string LayColD6461ENV = "LayColD6461ENV";
        public static string LayColD6461VALUE = "LayColD6461VALUE";

        public static string LayCol6461ENV = "LayCol6461ENV";
        public static string LayCol6461VALUE = "LayCol6461VALUE";

        public static string LayLT6461ENV = "LayLT6461ENV";
        public static string LayLT6461VALUE = "LayLT6461VALUE";

        // Default för SysLinjetyp
        public static string SysLT6461ENV = "SysLT6461ENV";
        public static string SysLT6461VALUE = "SysLT6461VALUE";

        // Default för radie for syslinetype
        public static string SysLT6461RENV = "SysLT6461RENV";
        public static string SysLT6461RVALUE = "SysLT6461RVALUE";

        public static string SysCol6461ENV = "SysCol6461ENV";
        public static string SysCol6461VALUE = "SysCol6461VALUE";

        // Default för Standardsystemlinetype* 
        public static string SysName6462ENV = "SysName6462ENV";
        /// <summary>
        /// Keys for 6462, nine pairs, each literal equal to its field name.
        /// </summary>
        public static string SysName6462VALUE = "SysName6462VALUE";

        public static string LayCol6462ENV = "LayCol6462ENV";
        public static string LayCol6462VALUE = "LayCol6462VALUE";

        public static string LayDetD6462ENV = "LayDetD6462ENV";
        public static string LayDetD6462VALUE = "LayDetD6462VALUE";

        public static string LayColD6462ENV = "LayColD6462ENV";
        public static string LayColD6462VALUE = "LayColD6462VALUE";

        public static string LayLT6462ENV = "LayLT6462ENV";
        public static string LayLT6462VALUE = "LayLT6462VALUE";

        // Default för SysLinjetyp
        public static string SysLT6462ENV = "SysLT6462ENV";
        public static string SysLT6462VALUE = "SysLT6462VALUE";

        // Default för radie for syslinetype
        public static string SysLT6462RENV = "SysLT6462RENV";
        public static string SysLT6462RVALUE = "SysLT6462RVALUE";

        public static string SysCol6462ENV = "SysCol6462ENV";
        public static string SysCol6462VALUE = "SysCol6462VALUE";

        public static string SysLTW6462ENV = "SysLTW6462ENV";
        public static string SysLTW6462VALUE = "SysLTW6462VALUE";

        // Default för Systemlinetype6463
        public static string SysName6463ENV = "SysName6463ENV";
        /// <summary>
        /// The 6463 group. Its LayColD and LayCol texts differ only by the D, so a slip between the
        /// two still compiles.
        /// </summary>
        public static string SysName6463VALUE = "SysName6463VALUE";

        public static string LayCol6463ENV = "LayCol6463ENV";
        public static string LayCol6463VALUE = "LayCol6463VALUE";

        public static string LayDetD6463ENV = "LayDetD6463ENV";
        public static string LayDetD6463VALUE = "LayDetD6463VALUE";

        public static string LayColD6463ENV = "LayColD6463ENV";
        public static string LayColD6463VALUE = "LayColD6463VALUE";

        public static string LayLT6463ENV = "LayLT6463ENV";
        public static string LayLT6463VALUE = "LayLT6463VALUE";

        // Default för SysLinjetyp
        public static string SysLT6463ENV = "SysLT6463ENV";
        public static string SysLT6463VALUE = "SysLT6463VALUE";

        // Default för radie for syslinetype
        public static string SysLT6463RENV = "SysLT6463RENV";
        public static string SysLT6463RVALUE = "SysLT6463RVALUE";

        public static string SysCol6463ENV = "SysCol6463ENV";
        public static string SysCol6463VALUE = "SysCol6463VALUE";

        public static string SysLTW6463ENV = "SysLTW6463ENV";
        public static string SysLTW6463VALUE = "SysLTW6463VALUE";

        // Default för Systemlinetype6338
        public static string SysName6464ENV = "SysName6464ENV";
        /// <summary>
        /// Keys for 6464, nine pairs in the usual order. The fields are read in place; no copy of
        /// them is kept anywhere in the class.
        /// </summary>
        public static string SysName6464VALUE = "SysName6464VALUE";

        public static string LayCol6464ENV = "LayCol6464ENV";
        public static string LayCol6464VALUE = "LayCol6464VALUE";

        public static string LayDetD6464ENV = "LayDetD6464ENV";
        public static string LayDetD6464VALUE = "LayDetD6464VALUE";

        public static string LayColD6464ENV = "LayColD6464ENV";
        public static string LayColD6464VALUE = "LayColD6464VALUE";

        public static string LayLT6464ENV = "LayLT6464ENV";
        public static string LayLT6464VALUE = "LayLT6464VALUE";

        // Default för SysLinjetyp
        public static string SysLT6464ENV = "SysLT6464ENV";
        public static string SysLT6464VALUE = "SysLT6464VALUE";

        // Default för radie for syslinetype
        public static string SysLT6464RENV = "SysLT6464RENV";
        public static string SysLT6464RVALUE = "SysLT6464RVALUE";

        public static string SysCol6464ENV = "SysCol6464ENV";
        public static string SysCol6464VALUE = "SysCol6464VALUE";

        public static string SysLTW6464ENV = "SysLTW6464ENV";
        public static string SysLTW6464VALUE = "SysLTW6464VALUE";

        // Default för Standardsystemlinetype6349 ***********************
        public static string SysName6465ENV = "SysName6465ENV";
        /// <summary>
        /// The 6465 group, nine pairs, from "SysName6465ENV" to "SysLTW6465VALUE".
        /// </summary>
        public static string SysName6465VALUE = "SysName6465VALUE";

        public static string LayCol6465ENV = "LayCol6465ENV";
        public static string LayCol6465VALUE = "LayCol6465VALUE";

        public static string LayDetD6465ENV = "LayDetD6465ENV";
        public static string LayDetD6465VALUE = "LayDetD6465VALUE";

        public static string LayColD6465ENV = "LayColD6465ENV";
        public static string LayColD6465VALUE = "LayColD6465VALUE";

        public static string LayLT6465ENV = "LayLT6465ENV";
        public static string LayLT6465VALUE = "LayLT6465VALUE";

        // Default för SysLinjetyp
        public static string SysLT6465ENV = "SysLT6465ENV";
        public static string SysLT6465VALUE = "SysLT6465VALUE";

        // Default för radie for syslinetype
        public static string SysLT6465RENV = "SysLT6465RENV";
        public static string SysLT6465RVALUE = "SysLT6465RVALUE";

        public static string SysCol6465ENV = "SysCol6465ENV";
        public static string SysCol6465VALUE = "SysCol6465VALUE";

        public static string SysLTW6465ENV = "SysLTW6465ENV";
        public static string SysLTW6465VALUE = "SysLTW6465VALUE";

        // Default för Standardsystemlinetype64310 ***********************
        public static string SysName6466ENV = "SysName6466ENV";
        /// <summary>
        /// Keys for 6466. These fields belong to the type, not to any instance, so every Properties
        /// object, including the one Load creates, sees the same values.
        /// </summary>
        public static string SysName6466VALUE = "SysName6466VALUE";

        public static string LayCol6466ENV = "LayCol6466ENV";
        public static string LayCol6466VALUE = "LayCol6466VALUE";

        public static string LayDetD6466ENV = "LayDetD6466ENV";
        public static string LayDetD6466VALUE = "LayDetD6466VALUE";

        public static string LayColD6466ENV = "LayColD6466ENV";
        public static string LayColD6466VALUE = "LayColD6466VALUE";

        public static string LayLT6466ENV = "LayLT6466ENV";
        public static string LayLT6466VALUE = "LayLT6466VALUE";

        // Default för SysLinjetyp
        public static string SysLT6466ENV = "SysLT6466ENV";
        public static string SysLT6466VALUE = "SysLT6466VALUE";

        // Default för radie for syslinetype
        public static string SysLT6466RENV = "SysLT6466RENV";
        public static string SysLT6466RVALUE = "SysLT6466RVALUE";

        public static string SysCol6466ENV = "SysCol6466ENV";
        public static string SysCol6466VALUE = "SysCol6466VALUE";

        public static string SysLTW6466ENV = "SysLTW6466ENV";
        public static string SysLTW6466VALUE = "SysLTW6466VALUE";

        // Default för Systemlinetype 646
        public static string SysName6467ENV = "SysName6467ENV";
        /// <summary>
        /// The 6467 group, nine pairs. The R key "SysLT6467RENV" has the R between the number and
        /// ENV.
        /// </summary>
        public static string SysName6467VALUE = "SysName6467VALUE";

        public static string LayCol6467ENV = "LayCol6467ENV";
        public static string LayCol6467VALUE = "LayCol6467VALUE";

        public static string LayDetD6467ENV = "LayDetD6467ENV";
        public static string LayDetD6467VALUE = "LayDetD6467VALUE";

        public static string LayColD6467ENV = "LayColD6467ENV";
        public static string LayColD6467VALUE = "LayColD6467VALUE";

        public static string LayLT6467ENV = "LayLT6467ENV";
        public static string LayLT6467VALUE = "LayLT6467VALUE";

        // Default för SysLinjetyp
        public static string SysLT6467ENV = "SysLT6467ENV";
        public static string SysLT6467VALUE = "SysLT6467VALUE";

        // Default för radie for syslinetype
        public static string SysLT6467RENV = "SysLT6467RENV";
        public static string SysLT6467RVALUE = "SysLT6467RVALUE";

        public static string SysCol6467ENV = "SysCol6467ENV";
        public static string SysCol6467VALUE = "SysCol6467VALUE";

        public static string SysLTW6467ENV = "SysLTW6467ENV";
        public static string SysLTW6467VALUE = "SysLTW6467VALUE";

        // Default för Standardsystemlinetype6468 ***********************
        public static string SysName6468ENV = "SysName6468ENV";
        /// <summary>
        /// Keys for 6468, nine pairs, laid out like the other numbered groups from 2 to 10.
        /// </summary>
        public static string SysName6468VALUE = "SysName6468VALUE";

        public static string LayCol6468ENV = "LayCol6468ENV";
        public static string LayCol6468VALUE = "LayCol6468VALUE";

        public static string LayDetD6468ENV = "LayDetD6468ENV";
        public static string LayDetD6468VALUE = "LayDetD6468VALUE";

        public static string LayColD6468ENV = "LayColD6468ENV";
        public static string LayColD6468VALUE = "LayColD6468VALUE";

        public static string LayLT6468ENV = "LayLT6468ENV";
        public static string LayLT6468VALUE = "LayLT6468VALUE";

        // Default för SysLinjetyp
        public static string SysLT6468ENV = "SysLT6468ENV";
        public static string SysLT6468VALUE = "SysLT6468VALUE";

        // Default för radie for syslinetype
        public static string SysLT6468RENV = "SysLT6468RENV";
        public static string SysLT6468RVALUE = "SysLT6468RVALUE";

        public static string SysCol6468ENV = "SysCol6468ENV";
        public static string SysCol6468VALUE = "SysCol6468VALUE";

        public static string SysLTW6468ENV = "SysLTW6468ENV";
        public static string SysLTW6468VALUE = "SysLTW6468VALUE";

        // Default för SysLinjetyp6469
        public static string SysName6469ENV = "SysName6469ENV";
        /// <summary>
        /// The 6469 group, ninth of the 646 family.
        /// </summary>
        public static string SysName6469VALUE = "SysName6469VALUE";

        public static string LayCol6469ENV = "LayCol6469ENV";
        public static string LayCol6469VALUE = "LayCol6469VALUE";

        public static string LayDetD6469ENV = "LayDetD6469ENV";
        public static string LayDetD6469VALUE = "LayDetD6469VALUE";

        public static string LayColD6469ENV = "LayColD6469ENV";
        public static string LayColD6469VALUE = "LayColD6469VALUE";

        public static string LayLT6469ENV = "LayLT6469ENV";
        public static string LayLT6469VALUE = "LayLT6469VALUE";

        // Default för SysLinjetyp
        public static string SysLT6469ENV = "SysLT6469ENV";
        public static string SysLT6469VALUE = "SysLT6469VALUE";

        // Default för radie for syslinetype
        public static string SysLT6469RENV = "SysLT6469RENV";
        public static string SysLT6469RVALUE = "SysLT6469RVALUE";

        public static string SysCol6469ENV = "SysCol6469ENV";
        public static string SysCol6469VALUE = "SysCol6469VALUE";

        public static string SysLTW6469ENV = "SysLTW6469ENV";
        public static string SysLTW6469VALUE = "SysLTW6469VALUE";

        // Default för SysLinjetyp64610
        public static string SysName64610ENV = "SysName64610ENV";
        /// <summary>
        /// The last 646 group, suffix 64610 from "646" and "10". Its keys start with the same
        /// characters as the 6461 keys but never equal them.
        /// </summary>
        public static string SysName64610VALUE = "SysName64610VALUE";

        public static string LayCol64610ENV = "LayCol64610ENV";
        public static string LayCol64610VALUE = "LayCol64610VALUE";

        public static string LayDetD64610ENV = "LayDetD64610ENV";
        public static string LayDetD64610VALUE = "LayDetD64610VALUE";

        public static string LayColD64610ENV = "LayColD64610ENV";
        public static string LayColD64610VALUE = "LayColD64610VALUE";

        public static string LayLT64610ENV = "LayLT64610ENV";
        public static string LayLT64610VALUE = "LayLT64610VALUE";

        // Default för SysLinjetyp
        public static string SysLT64610ENV = "SysLT64610ENV";
        public static string SysLT64610VALUE = "SysLT64610VALUE";

        // Default för radie for syslinetype
        public static string SysLT64610RENV = "SysLT64610RENV";
        public static string SysLT64610RVALUE = "SysLT64610RVALUE";

        public static string SysCol64610ENV = "SysCol64610ENV";
        public static string SysCol64610VALUE = "SysCol64610VALUE";

        public static string SysLTW64610ENV = "SysLTW64610ENV";
        public static string SysLTW64610VALUE = "SysLTW64610VALUE";

        // Default för Systemlinetype 681
        public static string SysName681ENV = "SysName681ENV";
        /// <summary>
        /// Base group for 681, ten pairs, with SysLTW6811 second. It starts the families whose
        /// numbers begin 68, the last two with this layout.
        /// </summary>
        public static string SysName681VALUE = "SysName681VALUE";

        public static string SysLTW6811ENV = "SysLTW6811ENV";
        /// <summary>
        /// SysLTW6811 is declared with the 681 base and not in the 6811 group, which has no SysLTW
        /// pair.
        /// </summary>
        public static string SysLTW6811VALUE = "SysLTW6811VALUE";

        public static string LayDetD681ENV = "LayDetD681ENV";
        public static string LayDetD681VALUE = "LayDetD681VALUE";

        public static string LayColD681ENV = "LayColD681ENV";
        public static string LayColD681VALUE = "LayColD681VALUE";

        public static string LayCol681ENV = "LayCol681ENV";
        public static string LayCol681VALUE = "LayCol681VALUE";

        public static string LayLT681ENV = "LayLT681ENV";
        public static string LayLT681VALUE = "LayLT681VALUE";

        // Default för SysLinjetyp
        public static string SysLT681ENV = "SysLT681ENV";
        public static string SysLT681VALUE = "SysLT681VALUE";

        // Default för radie for syslinetype
        public static string SysLT681RENV = "SysLT681RENV";
        public static string SysLT681RVALUE = "SysLT681RVALUE";

        public static string SysCol681ENV = "SysCol681ENV";
        public static string SysCol681VALUE = "SysCol681VALUE";

        public static string SysLTW681ENV = "SysLTW681ENV";
        public static string SysLTW681VALUE = "SysLTW681VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6811ENV = "SysName6811ENV";
        /// <summary>
        /// The 6811 group, eight pairs ending with SysCol.
        /// </summary>
        public static string SysName6811VALUE = "SysName6811VALUE";

        public static string LayDetD6811ENV = "LayDetD6811ENV";
        public static string LayDetD6811VALUE = "LayDetD6811VALUE";

        public static string LayColD6811ENV = "LayColD6811ENV";
        public static string LayColD6811VALUE = "LayColD6811VALUE";

        public static string LayCol6811ENV = "LayCol6811ENV";
        public static string LayCol6811VALUE = "LayCol6811VALUE";

        public static string LayLT6811ENV = "LayLT6811ENV";
        public static string LayLT6811VALUE = "LayLT6811VALUE";

        // Default för SysLinjetyp
        public static string SysLT6811ENV = "SysLT6811ENV";
        public static string SysLT6811VALUE = "SysLT6811VALUE";

        // Default för radie for syslinetype
        public static string SysLT6811RENV = "SysLT6811RENV";
        public static string SysLT6811RVALUE = "SysLT6811RVALUE";

        public static string SysCol6811ENV = "SysCol6811ENV";
        public static string SysCol6811VALUE = "SysCol6811VALUE";

        // Default för Systemlinetype 634
        public static string SysName6812ENV = "SysName6812ENV";
        /// <summary>
        /// Keys for 6812, nine pairs. Each key text joins prefix, number and ending, so "LayLT" +
        /// "6812" + "VALUE" gives "LayLT6812VALUE".
        /// </summary>
        public static string SysName6812VALUE = "SysName6812VALUE";

        public static string LayCol6812ENV = "LayCol6812ENV";
        public static string LayCol6812VALUE = "LayCol6812VALUE";

        public static string LayDetD6812ENV = "LayDetD6812ENV";
        public static string LayDetD6812VALUE = "LayDetD6812VALUE";

        public static string LayColD6812ENV = "LayColD6812ENV";
        public static string LayColD6812VALUE = "LayColD6812VALUE";

        public static string LayLT6812ENV = "LayLT6812ENV";
        public static string LayLT6812VALUE = "LayLT6812VALUE";

        // Default för SysLinjetyp
        public static string SysLT6812ENV = "SysLT6812ENV";
        public static string SysLT6812VALUE = "SysLT6812VALUE";

        // Default för radie for syslinetype
        public static string SysLT6812RENV = "SysLT6812RENV";
        public static string SysLT6812RVALUE = "SysLT6812RVALUE";

        public static string SysCol6812ENV = "SysCol6812ENV";
        public static string SysCol6812VALUE = "SysCol6812VALUE";

        public static string SysLTW6812ENV = "SysLTW6812ENV";
        public static string SysLTW6812VALUE = "SysLTW6812VALUE";

        // Default för SysLinjetyp683
        public static string SysName6813ENV = "SysName6813ENV";
        /// <summary>
        /// The 6813 group, nine pairs. Since Get takes any string, these fields document the
        /// expected keys but do not stop other texts from being asked for.
        /// </summary>
        public static string SysName6813VALUE = "SysName6813VALUE";

        public static string LayCol6813ENV = "LayCol6813ENV";
        public static string LayCol6813VALUE = "LayCol6813VALUE";

        public static string LayDetD6813ENV = "LayDetD6813ENV";
        public static string LayDetD6813VALUE = "LayDetD6813VALUE";

        public static string LayColD6813ENV = "LayColD6813ENV";
        public static string LayColD6813VALUE = "LayColD6813VALUE";

        public static string LayLT6813ENV = "LayLT6813ENV";
        public static string LayLT6813VALUE = "LayLT6813VALUE";

        // Default för SysLinjetyp
        public static string SysLT6813ENV = "SysLT6813ENV";
        public static string SysLT6813VALUE = "SysLT6813VALUE";

        // Default för radie for syslinetype
        public static string SysLT6813RENV = "SysLT6813RENV";
        public static string SysLT6813RVALUE = "SysLT6813RVALUE";

        public static string SysCol6813ENV = "SysCol6813ENV";
        public static string SysCol6813VALUE = "SysCol6813VALUE";

        public static string SysLTW6813ENV = "SysLTW6813ENV";
        public static string SysLTW6813VALUE = "SysLTW6813VALUE";

        // Default för Systemlinetype 636
        public static string SysName6814ENV = "SysName6814ENV";
        /// <summary>
        /// Keys for 6814, nine pairs in the usual numbered-group order.
        /// </summary>
        public static string SysName6814VALUE = "SysName6814VALUE";

        public static string LayCol6814ENV = "LayCol6814ENV";
        public static string LayCol6814VALUE = "LayCol6814VALUE";

        public static string LayDetD6814ENV = "LayDetD6814ENV";
        public static string LayDetD6814VALUE = "LayDetD6814VALUE";

        public static string LayColD6814ENV = "LayColD6814ENV";
        public static string LayColD6814VALUE = "LayColD6814VALUE";

        public static string LayLT6814ENV = "LayLT6814ENV";
        public static string LayLT6814VALUE = "LayLT6814VALUE";

        // Default för SysLinjetyp
        public static string SysLT6814ENV = "SysLT6814ENV";
        public static string SysLT6814VALUE = "SysLT6814VALUE";

        // Default för radie for syslinetype
        public static string SysLT6814RENV = "SysLT6814RENV";
        public static string SysLT6814RVALUE = "SysLT6814RVALUE";

        public static string SysCol6814ENV = "SysCol6814ENV";
        public static string SysCol6814VALUE = "SysCol6814VALUE";

        public static string SysLTW6814ENV = "SysLTW6814ENV";
        public static string SysLTW6814VALUE = "SysLTW6814VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6815ENV = "SysName6815ENV";
        /// <summary>
        /// The 6815 group. Its SysLTW pair, "SysLTW6815ENV" and "SysLTW6815VALUE", closes it as in
        /// groups 2 to 10.
        /// </summary>
        public static string SysName6815VALUE = "SysName6815VALUE";

        public static string LayCol6815ENV = "LayCol6815ENV";
        public static string LayCol6815VALUE = "LayCol6815VALUE";

        public static string LayDetD6815ENV = "LayDetD6815ENV";
        public static string LayDetD6815VALUE = "LayDetD6815VALUE";

        public static string LayColD6815ENV = "LayColD6815ENV";
        public static string LayColD6815VALUE = "LayColD6815VALUE";

        public static string LayLT6815ENV = "LayLT6815ENV";
        public static string LayLT6815VALUE = "LayLT6815VALUE";

        // Default för SysLinjetyp
        public static string SysLT6815ENV = "SysLT6815ENV";
        public static string SysLT6815VALUE = "SysLT6815VALUE";

        // Default för radie for syslinetype
        public static string SysLT6815RENV = "SysLT6815RENV";
        public static string SysLT6815RVALUE = "SysLT6815RVALUE";

        public static string SysCol6815ENV = "SysCol6815ENV";
        public static string SysCol6815VALUE = "SysCol6815VALUE";

        public static string SysLTW6815ENV = "SysLTW6815ENV";
        public static string SysLTW6815VALUE = "SysLTW6815VALUE";

        // Default för Systemlinetype6816
        public static string SysName6816ENV = "SysName6816ENV";
        /// <summary>
        /// Keys for 6816, nine pairs, each literal equal to its own field name.
        /// </summary>
        public static string SysName6816VALUE = "SysName6816VALUE";

        public static string LayCol6816ENV = "LayCol6816ENV";
        public static string LayCol6816VALUE = "LayCol6816VALUE";

        public static string LayDetD6816ENV = "LayDetD6816ENV";
        public static string LayDetD6816VALUE = "LayDetD6816VALUE";

        public static string LayColD6816ENV = "LayColD6816ENV";
        public static string LayColD6816VALUE = "LayColD6816VALUE";

        public static string LayLT6816ENV = "LayLT6816ENV";
        public static string LayLT6816VALUE = "LayLT6816VALUE";

        // Default för SysLinjetyp
        public static string SysLT6816ENV = "SysLT6816ENV";
        public static string SysLT6816VALUE = "SysLT6816VALUE";

        // Default för radie for syslinetype
        public static string SysLT6816RENV = "SysLT6816RENV";
        public static string SysLT6816RVALUE = "SysLT6816RVALUE";

        public static string SysCol6816ENV = "SysCol6816ENV";
        public static string SysCol6816VALUE = "SysCol6816VALUE";

        public static string SysLTW6816ENV = "SysLTW6816ENV";
        public static string SysLTW6816VALUE = "SysLTW6816VALUE";

        // Default för Systemlinetype
        public static string SysName6817ENV = "SysName6817ENV";
        /// <summary>
        /// The 6817 group, nine pairs from "SysName6817ENV" to "SysLTW6817VALUE".
        /// </summary>
        public static string SysName6817VALUE = "SysName6817VALUE";

        public static string LayCol6817ENV = "LayCol6817ENV";
        public static string LayCol6817VALUE = "LayCol6817VALUE";

        public static string LayDetD6817ENV = "LayDetD6817ENV";
        public static string LayDetD6817VALUE = "LayDetD6817VALUE";

        public static string LayColD6817ENV = "LayColD6817ENV";
        public static string LayColD6817VALUE = "LayColD6817VALUE";

        public static string LayLT6817ENV = "LayLT6817ENV";
        public static string LayLT6817VALUE = "LayLT6817VALUE";

        // Default för SysLinjetyp
        public static string SysLT6817ENV = "SysLT6817ENV";
        public static string SysLT6817VALUE = "SysLT6817VALUE";

        // Default för radie for syslinetype
        public static string SysLT6817RENV = "SysLT6817RENV";
        public static string SysLT6817RVALUE = "SysLT6817RVALUE";

        public static string SysCol6817ENV = "SysCol6817ENV";
        public static string SysCol6817VALUE = "SysCol6817VALUE";

        public static string SysLTW6817ENV = "SysLTW6817ENV";
        public static string SysLTW6817VALUE = "SysLTW6817VALUE";

        // Default för Systemlinetype 636
        public static string SysName6818ENV = "SysName6818ENV";
        /// <summary>
        /// Keys for 6818. A prefix match on "SysName681" catches the base key, the 6811 to 6819
        /// keys and "SysName68110ENV" alike.
        /// </summary>
        public static string SysName6818VALUE = "SysName6818VALUE";

        public static string LayCol6818ENV = "LayCol6818ENV";
        public static string LayCol6818VALUE = "LayCol6818VALUE";

        public static string LayDetD6818ENV = "LayDetD6818ENV";
        public static string LayDetD6818VALUE = "LayDetD6818VALUE";

        public static string LayColD6818ENV = "LayColD6818ENV";
        public static string LayColD6818VALUE = "LayColD6818VALUE";

        public static string LayLT6818ENV = "LayLT6818ENV";
        public static string LayLT6818VALUE = "LayLT6818VALUE";

        // Default för SysLinjetyp
        public static string SysLT6818ENV = "SysLT6818ENV";
        public static string SysLT6818VALUE = "SysLT6818VALUE";

        // Default för radie for syslinetype
        public static string SysLT6818RENV = "SysLT6818RENV";
        public static string SysLT6818RVALUE = "SysLT6818RVALUE";

        public static string SysCol6818ENV = "SysCol6818ENV";
        public static string SysCol6818VALUE = "SysCol6818VALUE";

        public static string SysLTW6818ENV = "SysLTW6818ENV";
        public static string SysLTW6818VALUE = "SysLTW6818VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6819ENV = "SysName6819ENV";
        /// <summary>
        /// The 6819 group, ninth of the 681 family, with eighteen string fields.
        /// </summary>
        public static string SysName6819VALUE = "SysName6819VALUE";

        public static string LayCol6819ENV = "LayCol6819ENV";
        public static string LayCol6819VALUE = "LayCol6819VALUE";

        public static string LayDetD6819ENV = "LayDetD6819ENV";
        public static string LayDetD6819VALUE = "LayDetD6819VALUE";

        public static string LayColD6819ENV = "LayColD6819ENV";
        public static string LayColD6819VALUE = "LayColD6819VALUE";

        public static string LayLT6819ENV = "LayLT6819ENV";
        public static string LayLT6819VALUE = "LayLT6819VALUE";

        // Default för SysLinjetyp
        public static string SysLT6819ENV = "SysLT6819ENV";
        public static string SysLT6819VALUE = "SysLT6819VALUE";

        // Default för radie for syslinetype
        public static string SysLT6819RENV = "SysLT6819RENV";
        public static string SysLT6819RVALUE = "SysLT6819RVALUE";

        public static string SysCol6819ENV = "SysCol6819ENV";
        public static string SysCol6819VALUE = "SysCol6819VALUE";

        public static string SysLTW6819ENV = "SysLTW6819ENV";
        public static string SysLTW6819VALUE = "SysLTW6819VALUE";

        // Default för Standardsystemlinetype68110 ***********************
        public static string SysName68110ENV = "SysName68110ENV";
        /// <summary>
        /// The last 681 group, suffix 68110 from "681" and "10". The family holds eleven groups, as
        /// each family from 620 on does.
        /// </summary>
        public static string SysName68110VALUE = "SysName68110VALUE";

        public static string LayCol68110ENV = "LayCol68110ENV";
        public static string LayCol68110VALUE = "LayCol68110VALUE";

        public static string LayDetD68110ENV = "LayDetD68110ENV";
        public static string LayDetD68110VALUE = "LayDetD68110VALUE";

        public static string LayColD68110ENV = "LayColD68110ENV";
        public static string LayColD68110VALUE = "LayColD68110VALUE";

        public static string LayLT68110ENV = "LayLT68110ENV";
        public static string LayLT68110VALUE = "LayLT68110VALUE";

        // Default för SysLinjetyp
        public static string SysLT68110ENV = "SysLT68110ENV";
        public static string SysLT68110VALUE = "SysLT68110VALUE";

        // Default för radie for syslinetype
        public static string SysLT68110RENV = "SysLT68110RENV";
        public static string SysLT68110RVALUE = "SysLT68110RVALUE";

        public static string SysCol68110ENV = "SysCol68110ENV";
        public static string SysCol68110VALUE = "SysCol68110VALUE";

        public static string SysLTW68110ENV = "SysLTW68110ENV";
        public static string SysLTW68110VALUE = "SysLTW68110VALUE";

        // Default för Systemlinetype 682
        public static string SysName682ENV = "SysName682ENV";
        /// <summary>
        /// Base group for 682, the last family with this layout: ten pairs, with SysLTW6821 second.
        /// </summary>
        public static string SysName682VALUE = "SysName682VALUE";

        public static string SysLTW6821ENV = "SysLTW6821ENV";
        /// <summary>
        /// SysLTW6821 is declared in the 682 base group; the 6821 group below ends with SysCol.
        /// </summary>
        public static string SysLTW6821VALUE = "SysLTW6821VALUE";

        public static string LayDetD682ENV = "LayDetD682ENV";
        public static string LayDetD682VALUE = "LayDetD682VALUE";

        public static string LayColD682ENV = "LayColD682ENV";
        public static string LayColD682VALUE = "LayColD682VALUE";

        public static string LayCol682ENV = "LayCol682ENV";
        public static string LayCol682VALUE = "LayCol682VALUE";

        public static string LayLT682ENV = "LayLT682ENV";
        public static string LayLT682VALUE = "LayLT682VALUE";

        // Default för SysLinjetyp
        public static string SysLT682ENV = "SysLT682ENV";
        public static string SysLT682VALUE = "SysLT682VALUE";

        // Default för radie for syslinetype
        public static string SysLT682RENV = "SysLT682RENV";
        public static string SysLT682RVALUE = "SysLT682RVALUE";

        public static string SysCol682ENV = "SysCol682ENV";
        public static string SysCol682VALUE = "SysCol682VALUE";

        public static string SysLTW682ENV = "SysLTW682ENV";
        public static string SysLTW682VALUE = "SysLTW682VALUE";

        // Default för Standardsystemlinetype ***********************
        public static string SysName6821ENV = "SysName6821ENV";
        /// <summary>
        /// The 6821 group, eight pairs, in the order SysName, LayDetD, LayColD, LayCol, LayLT,
        /// SysLT, SysLT with R and SysCol.
        /// </summary>
        public static string SysName6821VALUE = "SysName6821VALUE";

        public static string LayDetD6821ENV = "LayDetD6821ENV";
        public static string LayDetD6821VALUE = "LayDetD6821VALUE";

        public static string LayColD6821ENV = "LayColD6821ENV";
        public static string LayColD6821VALUE = "LayColD6821VALUE";

        public static string LayCol6821ENV = "LayCol6821ENV";
        public static string LayCol6821VALUE = "LayCol6821VALUE";

        public static string LayLT6821ENV = "LayLT6821ENV";
        public static string LayLT6821VALUE = "LayLT6821VALUE";

        // Default för SysLinjetyp
        public static string SysLT6821ENV = "SysLT6821ENV";
        public static string SysLT6821VALUE = "SysLT6821VALUE";

        // Default för radie for syslinetype
        public static string SysLT6821RENV = "SysLT6821RENV";
        public static string SysLT6821RVALUE = "SysLT6821RVALUE";

        public static string SysCol6821ENV = "SysCol6821ENV";
        public static string SysCol6821VALUE = "SysCol6821VALUE";

        // Default för Systemlinetype
        public static string SysName6822ENV = "SysName6822ENV";
        /// <summary>
        /// Keys for 6822, nine pairs. Like every key here, their texts are fixed when the class is
        /// first used and change only if assigned.
        /// </summary>
        public static string SysName6822VALUE = "SysName6822VALUE";

        public static string LayCol6822ENV = "LayCol6822ENV";
        public static string LayCol6822VALUE = "LayCol6822VALUE";

        public static string LayDetD6822ENV = "LayDetD6822ENV";
        public static string LayDetD6822VALUE = "LayDetD6822VALUE";

        public static string LayColD6822ENV = "LayColD6822ENV";
        public static string LayColD6822VALUE = "LayColD6822VALUE";

        public static string LayLT6822ENV = "LayLT6822ENV";
        public static string LayLT6822VALUE = "LayLT6822VALUE";

        // Default för SysLinjetyp
        public static string SysLT6822ENV = "SysLT6822ENV";
        public static string SysLT6822VALUE = "SysLT6822VALUE";

        // Default för radie for syslinetype
        public static string SysLT6822RENV = "SysLT6822RENV";
        public static string SysLT6822RVALUE = "SysLT6822RVALUE";

        public static string SysCol6822ENV = "SysCol6822ENV";
        public static string SysCol6822VALUE = "SysCol6822VALUE";

        public static string SysLTW6822ENV = "SysLTW6822ENV";
        public static string SysLTW6822VALUE = "SysLTW6822VALUE";

        // Default för Systemlinetype6823
        public static string SysName6823ENV = "SysName6823ENV";
        /// <summary>
        /// The 6823 group, nine pairs in the usual order.
        /// </summary>
        public static string SysName6823VALUE = "SysName6823VALUE";

        public static string LayCol6823ENV = "LayCol6823ENV";
        public static string LayCol6823VALUE = "LayCol6823VALUE";

        public static string LayDetD6823ENV = "LayDetD6823ENV";
        public static string LayDetD6823VALUE = "LayDetD6823VALUE";

        public static string LayColD6823ENV = "LayColD6823ENV";
        public static string LayColD6823VALUE = "LayColD6823VALUE";

        public static string LayLT6823ENV = "LayLT6823ENV";
        public static string LayLT6823VALUE = "LayLT6823VALUE";

        // Default för SysLinjetyp
        public static string SysLT6823ENV = "SysLT6823ENV";
        public static string SysLT6823VALUE = "SysLT6823VALUE";

        // Default för radie for syslinetype
        public static string SysLT6823RENV = "SysLT6823RENV";
        public static string SysLT6823RVALUE = "SysLT6823RVALUE";

        public static string SysCol6823ENV = "SysCol6823ENV";
        public static string SysCol6823VALUE = "SysCol6823VALUE";

        public static string SysLTW6823ENV = "SysLTW6823ENV";
        public static string SysLTW6823VALUE = "SysLTW6823VALUE";

        // Default för Systemlinetype6824
        public static string SysName6824ENV = "SysName6824ENV";
        /// <summary>
        /// Keys for 6824, nine pairs from "SysName6824ENV" to "SysLTW6824VALUE".
        /// </summary>
        public static string SysName6824VALUE = "SysName6824VALUE";

        public static string LayCol6824ENV = "LayCol6824ENV";
        public static string LayCol6824VALUE = "LayCol6824VALUE";

        public static string LayDetD6824ENV = "LayDetD6824ENV";
        public static string LayDetD6824VALUE = "LayDetD6824VALUE";

        public static string LayColD6824ENV = "LayColD6824ENV";
        public static string LayColD6824VALUE = "LayColD6824VALUE";

        public static string LayLT6824ENV = "LayLT6824ENV";
        public static string LayLT6824VALUE = "LayLT6824VALUE";

        // Default för SysLinjetyp
        public static string SysLT6824ENV = "SysLT6824ENV";
        public static string SysLT6824VALUE = "SysLT6824VALUE";

        // Default för radie for syslinetype
        public static string SysLT6824RENV = "SysLT6824RENV";
        public static string SysLT6824RVALUE = "SysLT6824RVALUE";

        public static string SysCol6824ENV = "SysCol6824ENV";
        public static string SysCol6824VALUE = "SysCol6824VALUE";

        public static string SysLTW6824ENV = "SysLTW6824ENV";
        public static string SysLTW6824VALUE = "SysLTW6824VALUE";

        // Default för Standardsystemlinetype6825 ***********************
        public static string SysName6825ENV = "SysName6825ENV";
        /// <summary>
        /// The 6825 group. Its R key "SysLT6825RVALUE" follows the same middle placement of R as
        /// every other R key.
        /// </summary>
        public static string SysName6825VALUE = "SysName6825VALUE";

        public static string LayCol6825ENV = "LayCol6825ENV";
        public static string LayCol6825VALUE = "LayCol6825VALUE";

        public static string LayDetD6825ENV = "LayDetD6825ENV";
        public static string LayDetD6825VALUE = "LayDetD6825VALUE";

        public static string LayColD6825ENV = "LayColD6825ENV";
        public static string LayColD6825VALUE = "LayColD6825VALUE";

        public static string LayLT6825ENV = "LayLT6825ENV";
        public static string LayLT6825VALUE = "LayLT6825VALUE";

        // Default för SysLinjetyp
        public static string SysLT6825ENV = "SysLT6825ENV";
        public static string SysLT6825VALUE = "SysLT6825VALUE";

        // Default för radie for syslinetype
        public static string SysLT6825RENV = "SysLT6825RENV";
        public static string SysLT6825RVALUE = "SysLT6825RVALUE";

        public static string SysCol6825ENV = "SysCol6825ENV";
        public static string SysCol6825VALUE = "SysCol6825VALUE";

        public static string SysLTW6825ENV = "SysLTW6825ENV";
        public static string SysLTW6825VALUE = "SysLTW6825VALUE";

        // Default för Standardsystemlinetype6826 ***********************
        public static string SysName6826ENV = "SysName6826ENV";
        /// <summary>
        /// Keys for 6826, nine pairs. The fields are public and writable, so any part of the
        /// program can change one for all the others.
        /// </summary>
        public static string SysName6826VALUE = "SysName6826VALUE";

        public static string LayCol6826ENV = "LayCol6826ENV";
        public static string LayCol6826VALUE = "LayCol6826VALUE";

        public static string LayDetD6826ENV = "LayDetD6826ENV";
        public static string LayDetD6826VALUE = "LayDetD6826VALUE";

        public static string LayColD6826ENV = "LayColD6826ENV";
        public static string LayColD6826VALUE = "LayColD6826VALUE";

        public static string LayLT6826ENV = "LayLT6826ENV";
        public static string LayLT6826VALUE = "LayLT6826VALUE";

        // Default för SysLinjetyp
        public static string SysLT6826ENV = "SysLT6826ENV";
        public static string SysLT6826VALUE = "SysLT6826VALUE";

        // Default för radie for syslinetype
        public static string SysLT6826RENV = "SysLT6826RENV";
        public static string SysLT6826RVALUE = "SysLT6826RVALUE";

        public static string SysCol6826ENV = "SysCol6826ENV";
        public static string SysCol6826VALUE = "SysCol6826VALUE";

        public static string SysLTW6826ENV = "SysLTW6826ENV";
        public static string SysLTW6826VALUE = "SysLTW6826VALUE";

        // Default för Standardsystemlinetype6827 ***********************
        public static string SysName6827ENV = "SysName6827ENV";
        /// <summary>
        /// The 6827 group, nine pairs, each literal equal to its field name.
        /// </summary>
        public static string SysName6827VALUE = "SysName6827VALUE";

        public static string LayCol6827ENV = "LayCol6827ENV";
        public static string LayCol6827VALUE = "LayCol6827VALUE";

        public static string LayDetD6827ENV = "LayDetD6827ENV";
        public static string LayDetD6827VALUE = "LayDetD6827VALUE";

        public static string LayColD6827ENV = "LayColD6827ENV";
        public static string LayColD6827VALUE = "LayColD6827VALUE";

        public static string LayLT6827ENV = "LayLT6827ENV";
        public static string LayLT6827VALUE = "LayLT6827VALUE";

        // Default för SysLinjetyp
        public static string SysLT6827ENV = "SysLT6827ENV";
        public static string SysLT6827VALUE = "SysLT6827VALUE";

        // Default för radie for syslinetype
        public static string SysLT6827RENV = "SysLT6827RENV";
        public static string SysLT6827RVALUE = "SysLT6827RVALUE";

        public static string SysCol6827ENV = "SysCol6827ENV";
        public static string SysCol6827VALUE = "SysCol6827VALUE";

        public static string SysLTW6827ENV = "SysLTW6827ENV";
        public static string SysLTW6827VALUE = "SysLTW6827VALUE";

        // Default för Systemlinetype6828
        public static string SysName6828ENV = "SysName6828ENV";
        /// <summary>
        /// Keys for 6828, nine pairs. "LayColD6828ENV" and "LayCol6828ENV" differ only by the D.
        /// </summary>
        public static string SysName6828VALUE = "SysName6828VALUE";

        public static string LayCol6828ENV = "LayCol6828ENV";
        public static string LayCol6828VALUE = "LayCol6828VALUE";

        public static string LayDetD6828ENV = "LayDetD6828ENV";
        public static string LayDetD6828VALUE = "LayDetD6828VALUE";

        public static string LayColD6828ENV = "LayColD6828ENV";
        public static string LayColD6828VALUE = "LayColD6828VALUE";

        public static string LayLT6828ENV = "LayLT6828ENV";
        public static string LayLT6828VALUE = "LayLT6828VALUE";

        // Default för SysLinjetyp
        public static string SysLT6828ENV = "SysLT6828ENV";
        public static string SysLT6828VALUE = "SysLT6828VALUE";

        // Default för radie for syslinetype
        public static string SysLT6828RENV = "SysLT6828RENV";
        public static string SysLT6828RVALUE = "SysLT6828RVALUE";

        public static string SysCol6828ENV = "SysCol6828ENV";
        public static string SysCol6828VALUE = "SysCol6828VALUE";

        public static string SysLTW6828ENV = "SysLTW6828ENV";
        public static string SysLTW6828VALUE = "SysLTW6828VALUE";

        // Default för Standardsystemlinetype6829 ***********************
        public static string SysName6829ENV = "SysName6829ENV";
        /// <summary>
        /// The 6829 group, ninth of the 682 family.
        /// </summary>
        public static string SysName6829VALUE = "SysName6829VALUE";

        public static string LayCol6829ENV = "LayCol6829ENV";
        public static string LayCol6829VALUE = "LayCol6829VALUE";

        public static string LayDetD6829ENV = "LayDetD6829ENV";
        public static string LayDetD6829VALUE = "LayDetD6829VALUE";

        public static string LayColD6829ENV = "LayColD6829ENV";
        public static string LayColD6829VALUE = "LayColD6829VALUE";

        public static string LayLT6829ENV = "LayLT6829ENV";
        public static string LayLT6829VALUE = "LayLT6829VALUE";

        // Default för SysLinjetyp
        public static string SysLT6829ENV = "SysLT6829ENV";
        public static string SysLT6829VALUE = "SysLT6829VALUE";

        // Default för radie for syslinetype
        public static string SysLT6829RENV = "SysLT6829RENV";
        public static string SysLT6829RVALUE = "SysLT6829RVALUE";

        public static string SysCol6829ENV = "SysCol6829ENV";
        public static string SysCol6829VALUE = "SysCol6829VALUE";

        public static string SysLTW6829ENV = "SysLTW6829ENV";
        public static string SysLTW6829VALUE = "SysLTW6829VALUE";

        // Default för Standardsystemlinetype68210 ***********************
        public static string SysName68210ENV = "SysName68210ENV";
        /// <summary>
        /// The last numbered group of the class, suffix 68210 from "682" and "10". After it come
        /// keys with their own names instead of family numbers.
        /// </summary>
        public static string SysName68210VALUE = "SysName68210VALUE";

        public static string LayCol68210ENV = "LayCol68210ENV";
        public static string LayCol68210VALUE = "LayCol68210VALUE";

        public static string LayDetD68210ENV = "LayDetD68210ENV";
        public static string LayDetD68210VALUE = "LayDetD68210VALUE";

        public static string LayColD68210ENV = "LayColD68210ENV";
        public static string LayColD68210VALUE = "LayColD68210VALUE";

        public static string LayLT68210ENV = "LayLT68210ENV";
        public static string LayLT68210VALUE = "LayLT68210VALUE";

        // Default för SysLinjetyp
        public static string SysLT68210ENV = "SysLT68210ENV";
        public static string SysLT68210VALUE = "SysLT68210VALUE";

        // Default för radie for syslinetype
        public static string SysLT68210RENV = "SysLT68210RENV";
        public static string SysLT68210RVALUE = "SysLT68210RVALUE";

        public static string SysCol68210ENV = "SysCol68210ENV";
        public static string SysCol68210VALUE = "SysCol68210VALUE";

        public static string SysLTW68210ENV = "SysLTW68210ENV";
        public static string SysLTW68210VALUE = "SysLTW68210VALUE";





        /// <summary>
        /// Three width keys follow: EL_LADDER_WIDTH, and R_ and F_ forms made by putting a letter
        /// and underscore in front. Each literal keeps the ENV or VALUE ending, so here the key
        /// text equals the field name, unlike the E_6 keys of the second declaration.
        /// </summary>
        public static string EL_LADDER_WIDTHENV = "EL_LADDER_WIDTHENV";
        public static string EL_LADDER_WIDTHVALUE = "EL_LADDER_WIDTHVALUE";

        /// <summary>
        /// The R_ form is a separate key from the plain one; "R_EL_LADDER_WIDTHENV" ends with
        /// "EL_LADDER_WIDTHENV", so a suffix match on the plain key would also catch it.
        /// </summary>
        public static string R_EL_LADDER_WIDTHENV = "R_EL_LADDER_WIDTHENV";
        public static string R_EL_LADDER_WIDTHVALUE = "R_EL_LADDER_WIDTHVALUE";

        /// <summary>
        /// The F_ form, with the same naming rule as the R_ form. Its text "F_EL_LADDER_WIDTHENV"
        /// likewise ends with the plain key's text.
        /// </summary>
        public static string F_EL_LADDER_WIDTHENV = "F_EL_LADDER_WIDTHENV";
        public static string F_EL_LADDER_WIDTHVALUE = "F_EL_LADDER_WIDTHVALUE";

        /// <summary>
        /// The scale keys follow the width keys. There is a plain and an R_ form but no F_ form,
        /// unlike the width keys above.
        /// </summary>
        public static string EL_LADDER_SCALEENV = "EL_LADDER_SCALEENV";
        public static string EL_LADDER_SCALEVALUE = "EL_LADDER_SCALEVALUE";

        /// <summary>
        /// The R_ scale pair. Its texts end with the plain scale texts, so suffix matching on
        /// "EL_LADDER_SCALEENV" finds both keys.
        /// </summary>
        public static string R_EL_LADDER_SCALEENV = "R_EL_LADDER_SCALEENV";
        public static string R_EL_LADDER_SCALEVALUE = "R_EL_LADDER_SCALEVALUE";

        /// <summary>
        /// A pair with mixed-case letters and underscores in its texts. Any source that stores this
        /// key must match that case exactly where comparison is case-sensitive.
        /// </summary>
        public static string Radiator_langdbreddENV = "Radiator_langdbreddENV";
        public static string Radiator_langdbreddVALUE = "Radiator_langdbreddVALUE";

        /// <summary>
        /// Steg_bredd keys, with the key text equal to the field name.
        /// </summary>
        public static string Steg_breddENV = "Steg_breddENV";
        public static string Steg_breddVALUE = "Steg_breddVALUE";

        /// <summary>
        /// Steg_pline_bredd shares its start with Steg_bredd only up to "Steg_", so a prefix match
        /// on "Steg_bredd" does not catch it.
        /// </summary>
        public static string Steg_pline_breddENV = "Steg_pline_breddENV";
        public static string Steg_pline_breddVALUE = "Steg_pline_breddVALUE";



        /// <summary>
        /// Keys named after tab controls, following the ENV and VALUE pattern with each literal
        /// equal to its field name. The System.Windows.Forms namespace imported above is not
        /// referenced in these declarations.
        /// </summary>
        public static string EL_MainTabControlENV = "EL_MainTabControlENV";
        public static string EL_MainTabControlVALUE = "EL_MainTabControlVALUE";

        /// <summary>
        /// The sub tab control pair, named like the main one and separate from it.
        /// </summary>
        public static string EL_SubTabControlENV = "EL_SubTabControlENV";
        public static string EL_SubTabControlVALUE = "EL_SubTabControlVALUE";

        /// <summary>
        /// The restore-button pair, the last of the EL_ prefixed keys before the IxdeRoEL pair,
        /// whose ENV text drops the ENV suffix.
        /// </summary>
        public static string EL_ButtonToRestoreENV = "EL_ButtonToRestoreENV";
        public static string EL_ButtonToRestoreVALUE = "EL_ButtonToRestoreVALUE";



        // Operating System enviroment property
        public static string IxdeRoELENV = "IxdeRoEL",
          IxdeRoELVALUE = "IxdeRoELVALUE";


        // Operating System property
        public static string
          HOME_DIR = "home.dir",
          LOG_DIR = "log.dir",
          LOG_FILE_SQL = "log.files.sql",
          LOG_FILE_TRACE = "log.files.trace",
          LOG_FILE_ERROR = "log.files.error";

        // Operating System property
        public static int
          LOG_MAX_FILE_SIZE = 200,
          LOG_MAX_FILES = 5;

        // Operating System property
        public static bool
          LOG_NEED_DEBUG = false,
          LOG_NEED_TRACE = false,
          LOG_NEED_ERROR = false,
          LOG_NEED_SQL = false,
          LOG_NEED_CONSOLE = false;

        // Operating System property
        public static string
          SMTP_SERVER_ADDRESS = "smtp.server.address",
          ADMIN_MAIL_ADDRESS = "admin.mail.address",
          HOST_ADDRESS = "host.address",
          CONTACT_NO = "contact.no";

        /// <summary>
        /// The single bag shared by every caller in the process. It stays null until Load runs, and
        /// Get, GetInt and Clear use it without checking, so calling any of them first throws a
        /// NullReferenceException. Setting it to null explicitly gives the same value a static
        /// reference field has by default.
        /// </summary>
        private static PropertyBag prop = null;
        
        /// <summary>
        /// Replaces the shared bag with a fresh one and fills it from the file at sFilePath. Each
        /// call drops the previous bag and everything it held, so settings from an earlier file do
        /// not carry over unless the new file repeats them. PropertyBag.Load decides what happens
        /// for a missing or unreadable path.
        /// </summary>
        public static void Load(string sFilePath)
        {
            // The new bag is stored in prop before it is filled. If the Load call below throws,
            // prop already points at the new bag, which may be empty or partly filled, and any
            // earlier bag is gone.
            prop = new PropertyBag();
            // Passes a fresh Properties instance together with the path. Every member of the class
            // is static, so the instance carries no fields of its own; anything the bag reads from
            // it comes from the class, the same for every instance.
            prop.Load(new Properties(), sFilePath);
        }

        /// <summary>
        /// Returns whatever the bag holds for sKey, passing the key through unchanged. Callers
        /// normally pass one of the fields above: Get(SysCol620ENV) looks up the text
        /// "SysCol620ENV". A misspelt raw string compiles and is simply another key.
        /// PropertyBag.Get decides the result for an absent or null key.
        /// </summary>
        public static string Get(string sKey)
        {
            // Before the first Load, prop is null here and this throws NullReferenceException
            // rather than returning a default.
            return prop.Get(sKey);
        }

        /// <summary>
        /// The same lookup as Get, but asks the bag for an int. PropertyBag.GetInt handles the
        /// conversion and any text that is not a number. The int fields LOG_MAX_FILE_SIZE and
        /// LOG_MAX_FILES are ordinary statics and are not read through this method.
        /// </summary>
        public static int GetInt(string sKey)
        {
            // Forwards to the bag like Get, so it also needs Load to have run first.
            return prop.GetInt(sKey);
        }

        /// <summary>
        /// Empties the current bag but keeps prop pointing at it, so Get and GetInt still reach a
        /// bag afterwards instead of throwing for a null reference. The static key fields and flags
        /// are not reset. A later Load builds a new bag in any case.
        /// </summary>
        public static void Clear()
        {
            // Throws NullReferenceException if Load has never run, as there is no bag yet to
            // clear.
            prop.Clear();
        }
    }
}
