/*
 * Holds the translated caption tables the form draws and reports with. Each field is a static
 * readonly array of five strings indexed by the Language value, in the order English, Spanish,
 * French, German, Italian given below. The cable screen reads them as Pair_1_2[Language],
 * Split[Language] or VOP[Language], so a Language outside 0 to 4 throws IndexOutOfRangeException
 * when a caption is first read. Being static, the tables are shared by every MainForm instance.
 */
namespace NetProwler
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        // English, Spanish, French, German, Italian
        private static readonly string[] About = { "About", "Acerca de", "À propos", "Info", "Informazioni" };
        /// <summary>
        /// Every array must keep five entries in this same language order. A missing entry fails
        /// only when that language is selected, not at start-up.
        /// </summary>
        private static readonly string[] BeginDownload = { "Begin Download", "Iniciar descarga", "Démarrer le transfert", "Download starten", "Avvia download" };
        private static readonly string[] Calibrate = { "Calibrate", "Calibrar", "Calibrer", "Kalibrieren", "Calibra" };
        private static readonly string[] Change = { "Change", "Cambiar", "Modifier", "Ändern", "Cambia" };
        private static readonly string[] Configure = { "Configure", "Configurar", "Configurer", "Konfigurieren", "Configura" };
        /// <summary>
        /// Configure_text holds the same strings as Configure. They are separate arrays, so editing
        /// one leaves the other unchanged.
        /// </summary>
        private static readonly string[] Configure_text = { "Configure", "Configurar", "Configurer", "Konfigurieren", "Configura" };
        /// <summary>
        /// Connect has the English word in all five slots, so this caption reads the same whatever
        /// Language is.
        /// </summary>
        private static readonly string[] Connect = { "Connect", "Connect", "Connect", "Connect", "Connect" };
        private static readonly string[] Connected_at = { "Connected at", "Conectado a", "Connecté à", "Verbunden mit", "Connesso a" };
        private static readonly string[] Control_text = { "Control", "Control", "Contrôle", "Steuerung", "Controllo" };
        private static readonly string[] Create_CSV_Report = { "Create CSV Report", "Crear informe CSV", "Créer un rapport CSV", "CSV-Bericht erstellen", "Crea report CSV" };
        private static readonly string[] Create_Report_Pdf = { "Create PDF Report", "Crear informe PDF", "Créer un rapport PDF", "PDF-Bericht erstellen", "Crea report PDF" };
        private static readonly string[] Data = { "Data", "Datos", "Données", "Daten", "Dati" };
        private static readonly string[] Data_Size_KB = { "Data Size (KB)", "Tamaño de datos (KB)", "Taille des données (Ko)", "Datengröße (KB)", "Dimensione dati (KB)" };
        /// <summary>
        /// The Spanish and Italian entries are abbreviated. The setup screens in MainForm draw the
        /// literal English "defaults" and "calibrate" rather than this array or Calibrate, so those
        /// soft-key labels do not change with Language.
        /// </summary>
        private static readonly string[] defaults = { "Defaults", "Predet.", "Défauts", "Standard", "Predef." };
        private static readonly string[] Delay_ms = { "Delay (ms)", "Retardo (ms)", "Délai (ms)", "Verzögerung (ms)", "Ritardo (ms)" };
        private static readonly string[] Delete_Selected_Tests =
        {
            "Delete Selected Tests",
            "Borrar pruebas seleccionadas",
            "Supprimer les tests choisis",
            "Ausgewählte Tests löschen",
            "Elimina test selezionati"
        };
        private static readonly string[] DeleteAllTests = { "Delete All Tests", "Borrar todas las pruebas", "Supprimer tous les tests", "Alle Tests löschen", "Elimina tutti i test" };
        private static readonly string[] Destination_Port = { "Destination Port", "Puerto de destino", "Port de destination", "Zielport", "Porta di destinazione" };
        /// <summary>
        /// Only the English entry is capitalised, so this caption's case depends on the selected
        /// language.
        /// </summary>
        private static readonly string[] Detect = { "Detected", "detectado", "détecté", "erkannt", "rilevato" };
        private static readonly string[] Device_Name = { "Device Name", "Nombre del equipo", "Nom de l'appareil", "Gerätename", "Nome dispositivo" };
        private static readonly string[] DHCP_Enable_Disable = { "DHCP Enable/Disable", "Activar/desactivar DHCP", "Activer/désactiver DHCP", "DHCP ein/aus", "Abilita/disabilita DHCP" };
        private static readonly string[] Disk_File_Loaded = { "Disk File Loaded", "Archivo de disco cargado", "Fichier disque chargé", "Datei von Disk geladen", "File su disco caricato" };
        private static readonly string[] DNS_Address = { "DNS Address", "Dirección DNS", "Adresse DNS", "DNS-Adresse", "Indirizzo DNS" };
        private static readonly string[] FAIL = { "FAIL", "FALLA", "ÉCHEC", "FEHLER", "FALLITO" };
        /// <summary>
        /// The leading "= " is part of every entry, so it appears wherever this caption is drawn.
        /// Language_select and Pair_Order_Message use the same form.
        /// </summary>
        private static readonly string[] Feet = { "= Feet", "= Pies", "= Pieds", "= Fuß", "= Piedi" };
        private static readonly string[] File_menu = { "File", "Archivo", "Fichier", "Datei", "File" };
        /// <summary>
        /// Ends with CRLF, so text appended after it starts on a new line. It_may_be_necessary and
        /// Please_wait end the same way.
        /// </summary>
        private static readonly string[] Firmware_mismatch_with_Net_Tester_type =
        {
            "The firmware does not match the Net Tester type.\r\n",
            "El firmware no corresponde al tipo de Net Tester.\r\n",
            "Le firmware ne correspond pas au type de Net Tester.\r\n",
            "Die Firmware passt nicht zum Net Tester-Typ.\r\n",
            "Il firmware non corrisponde al tipo di Net Tester.\r\n"
        };
        private static readonly string[] Firmware_Update_text = { "Firmware Update", "Actualizar firmware", "Mise à jour firmware", "Firmware-Update", "Aggiorna firmware" };
        /// <summary>
        /// Short unit form, separate from the longer Feet caption. The German entry is the same
        /// word in both.
        /// </summary>
        private static readonly string[] ft = { "ft", "pies", "pieds", "Fuß", "piedi" };
        private static readonly string[] Help = { "Help", "Ayuda", "Aide", "Hilfe", "Aiuto" };
        /// <summary>
        /// A different caption from No_Remote. display_split_wires shows No_Remote, not this one.
        /// </summary>
        private static readonly string[] ID_No_Remote = { "ID found, no remote", "ID encontrado, sin remoto", "ID trouvé, pas de distant", "ID gefunden, kein Remote", "ID trovato, nessun remoto" };
        private static readonly string[] It_may_be_necessary =
        {
            "It may be necessary to put the Net Tester in update mode first and then select the correct update file.\r\n",
            "Puede ser necesario poner primero el Net Tester en modo de actualización y luego elegir el archivo de actualización correcto.\r\n",
            "Il peut être nécessaire de mettre d'abord le Net Tester en mode mise à jour, puis de choisir le bon fichier de mise à jour.\r\n",
            "Eventuell muss der Net Tester zuerst in den Update-Modus versetzt und dann die richtige Update-Datei gewählt werden.\r\n",
            "Potrebbe essere necessario mettere prima il Net Tester in modalità aggiornamento e poi scegliere il file di aggiornamento corretto.\r\n"
        };
        private static readonly string[] Language_Message = { "Language", "Idioma", "Langue", "Sprache", "Lingua" };
        /// <summary>
        /// Entry i names language i in its own tongue, so Language_select[Language] gives the name
        /// of the current language.
        /// </summary>
        private static readonly string[] Language_select = { "= English", "= Español", "= Français", "= Deutsch", "= Italiano" };
        private static readonly string[] Length = { "Length", "Longitud", "Longueur", "Länge", "Lunghezza" };
        private static readonly string[] Link_Capability = { "Link Capability", "Capacidad enlace", "Capacité du lien", "Link-Fähigkeit", "Capacità link" };
        private static readonly string[] Link_Flow_Control = { "Flow Control", "Control de flujo", "Contrôle de flux", "Flusssteuerung", "Controllo flusso" };
        private static readonly string[] List = { "List", "Lista", "Liste", "Liste", "Elenco" };
        /// <summary>
        /// The single-word translations differ from the LoadFile phrases below.
        /// </summary>
        private static readonly string[] load = { "Load", "carga", "charge", "Last", "carico" };
        private static readonly string[] LoadFile = { "Load File", "Cargar archivo", "Charger un fichier", "Datei laden", "Carica file" };
        /// <summary>
        /// The same name appears in all five slots.
        /// </summary>
        private static readonly string[] Net_Tester = { "Net Tester", "Net Tester", "Net Tester", "Net Tester", "Net Tester" };
        private static readonly string[] Net_Tester_Bootloader_Attached =
        {
            "Net Tester bootloader attached",
            "Cargador de arranque del Net Tester conectado",
            "Chargeur d'amorçage du Net Tester connecté",
            "Net Tester-Bootloader angeschlossen",
            "Bootloader del Net Tester collegato"
        };
        private static readonly string[] Net_Tester_Bootloader_removed =
        {
            "Net Tester bootloader removed",
            "Cargador de arranque del Net Tester desconectado",
            "Chargeur d'amorçage du Net Tester déconnecté",
            "Net Tester-Bootloader entfernt",
            "Bootloader del Net Tester scollegato"
        };
        private static readonly string[] Net_Tester_Controller = { "Net Tester Controller", "Controlador Net Tester", "Contrôleur Net Tester", "Net Tester Steuerung", "Controller Net Tester" };
        private static readonly string[] Net_Tester_not_connected_or_not_in_update_mode =
        {
            "Net Tester not connected or not in update mode.",
            "Net Tester no conectado o no en modo de actualización.",
            "Net Tester non connecté ou pas en mode mise à jour.",
            "Net Tester nicht angeschlossen oder nicht im Update-Modus.",
            "Net Tester non collegato o non in modalità aggiornamento."
        };
        /// <summary>
        /// The trailing space in every entry leaves room for text to follow directly.
        /// Net_Tester_Update_Success_Finished_at ends the same way.
        /// </summary>
        private static readonly string[] Net_Tester_Update_Started_at =
        {
            "Net Tester update started at ",
            "Actualización del Net Tester iniciada el ",
            "Mise à jour du Net Tester démarrée le ",
            "Net Tester-Update gestartet am ",
            "Aggiornamento del Net Tester avviato il "
        };
        private static readonly string[] Net_Tester_Update_Success_Finished_at =
        {
            "Net Tester update finished successfully at ",
            "Actualización del Net Tester terminada con éxito el ",
            "Mise à jour du Net Tester terminée avec succès le ",
            "Net Tester-Update erfolgreich beendet am ",
            "Aggiornamento del Net Tester completato con successo il "
        };
        private static readonly string[] Network = { "Network", "Red", "Réseau", "Netzwerk", "Rete" };
        private static readonly string[] Network_key = { "Network Key", "Clave de red", "Clé réseau", "Netzwerkschlüssel", "Chiave di rete" };
        private static readonly string[] Network_Tester_IP_Address =
        {
            "Net Tester IP Address",
            "Dirección IP del Net Tester",
            "Adresse IP du Net Tester",
            "IP-Adresse des Net Testers",
            "Indirizzo IP del Net Tester"
        };
        private static readonly string[] No_Net_Tester_Detected =
        {
            "No Net Tester detected.",
            "No se detectó ningún Net Tester.",
            "Aucun Net Tester détecté.",
            "Kein Net Tester erkannt.",
            "Nessun Net Tester rilevato."
        };
        private static readonly string[] No_programming_file_chosen =
        {
            "No programming file chosen.",
            "No se eligió ningún archivo de programación.",
            "Aucun fichier de programmation choisi.",
            "Keine Programmierdatei gewählt.",
            "Nessun file di programmazione scelto."
        };
        /// <summary>
        /// Drawn in the header of display_split_wires next to Pairs_Found.
        /// </summary>
        private static readonly string[] No_Remote = { "No Remote", "Sin remoto", "Pas de distant", "Kein Remote", "Nessun remoto" };
        private static readonly string[] Open_File = { "Open File", "Abrir archivo", "Ouvrir un fichier", "Datei öffnen", "Apri file" };
        private static readonly string[] Option = { "Option", "Opción", "Option", "Option", "Opzione" };
        /// <summary>
        /// Pair_1_2, Pair_3_6, Pair_4_5 and Pair_7_8 label the four pair rows of Init_cable_screen.
        /// </summary>
        private static readonly string[] Pair_1_2 = { "Pair 1-2", "Par 1-2", "Paire 1-2", "Paar 1-2", "Coppia 1-2" };
        /// <summary>
        /// Pair_1_6, Pair_2_5 and Pair_3_4 match the voice grouping 1-6, 2-5, 3-4 drawn by
        /// Display_bottom_conductors.
        /// </summary>
        private static readonly string[] Pair_1_6 = { "Pair 1-6", "Par 1-6", "Paire 1-6", "Paar 1-6", "Coppia 1-6" };
        private static readonly string[] Pair_2_5 = { "Pair 2-5", "Par 2-5", "Paire 2-5", "Paar 2-5", "Coppia 2-5" };
        private static readonly string[] Pair_3_4 = { "Pair 3-4", "Par 3-4", "Paire 3-4", "Paar 3-4", "Coppia 3-4" };
        private static readonly string[] Pair_3_6 = { "Pair 3-6", "Par 3-6", "Paire 3-6", "Paar 3-6", "Coppia 3-6" };
        private static readonly string[] Pair_4_5 = { "Pair 4-5", "Par 4-5", "Paire 4-5", "Paar 4-5", "Coppia 4-5" };
        private static readonly string[] Pair_7_8 = { "Pair 7-8", "Par 7-8", "Paire 7-8", "Paar 7-8", "Coppia 7-8" };
        private static readonly string[] Pair_Order_Message = { "= Pair", "= Par", "= Paire", "= Paar", "= Coppia" };
        private static readonly string[] Pair_Pin = { "Pair/Pin", "Par/Pin", "Paire/Broche", "Paar/Pin", "Coppia/Pin" };
        private static readonly string[] Pairs_Found = { "Pairs Found", "Pares hallados", "Paires trouvées", "Paare gefunden", "Coppie trovate" };
        private static readonly string[] PASS = { "PASS", "PASA", "RÉUSSI", "BESTANDEN", "SUPERATO" };
        /// <summary>
        /// Ends with CRLF, like the firmware messages above.
        /// </summary>
        private static readonly string[] Please_wait = { "Please wait...\r\n", "Espere, por favor...\r\n", "Veuillez patienter...\r\n", "Bitte warten...\r\n", "Attendere prego...\r\n" };
        private static readonly string[] Print_image = { "Print Image", "Imprimir imagen", "Imprimer l'image", "Bild drucken", "Stampa immagine" };
        /// <summary>
        /// Ends with ": " in every language, so detail text can follow it on the same line.
        /// Program_failed_Communication_Error is a complete sentence with nothing after its full
        /// stop.
        /// </summary>
        private static readonly string[] Program_failed =
        {
            "Programming failed: ",
            "Error de programación: ",
            "Échec de la programmation : ",
            "Programmierung fehlgeschlagen: ",
            "Programmazione non riuscita: "
        };
        private static readonly string[] Program_failed_Communication_Error =
        {
            "Programming failed: communication error.",
            "Error de programación: error de comunicación.",
            "Échec de la programmation : erreur de communication.",
            "Programmierung fehlgeschlagen: Kommunikationsfehler.",
            "Programmazione non riuscita: errore di comunicazione."
        };
        private static readonly string[] Read_Net_Tester = { "Read Net Tester", "Leer Net Tester", "Lire le Net Tester", "Net Tester lesen", "Leggi Net Tester" };
        private static readonly string[] Results_for_TCP = { "Results for TCP", "Resultados TCP", "Résultats TCP", "Ergebnisse für TCP", "Risultati TCP" };
        private static readonly string[] Results_for_UDP = { "Results for UDP", "Resultados UDP", "Résultats UDP", "Ergebnisse für UDP", "Risultati UDP" };
        private static readonly string[] Router_Address = { "Router Address", "Dirección del router", "Adresse du routeur", "Router-Adresse", "Indirizzo router" };
        private static readonly string[] Save_File = { "Save File", "Guardar archivo", "Enregistrer le fichier", "Datei speichern", "Salva file" };
        private static readonly string[] Save_image = { "Save Image", "Guardar imagen", "Enregistrer l'image", "Bild speichern", "Salva immagine" };
        private static readonly string[] select = { "select", "elegir", "choisir", "wählen", "scegli" };
        private static readonly string[] Short = { "Short", "Corto", "Court", "Kurz", "Corto" };
        private static readonly string[] Source_Port = { "Source Port", "Puerto de origen", "Port source", "Quellport", "Porta di origine" };
        /// <summary>
        /// display_splits draws this in red at X+260 on each split pair row. Entry lengths range
        /// from five to eight characters across the languages.
        /// </summary>
        private static readonly string[] Split = { "Split", "Dividido", "Séparée", "Geteilt", "Divisa" };
        /// <summary>
        /// Holds "Start" in all five languages.
        /// </summary>
        private static readonly string[] start_text = { "Start", "Start", "Start", "Start", "Start" };
        private static readonly string[] Status_Log = { "Status Log", "Registro de estado", "Journal d'état", "Statusprotokoll", "Registro di stato" };
        private static readonly string[] Subnet_Mask = { "Subnet Mask", "Máscara de subred", "Masque de sous-réseau", "Subnetzmaske", "Maschera di sottorete" };
        private static readonly string[] Test_Name = { "Test Name", "Nombre de prueba", "Nom du test", "Testname", "Nome test" };
        private static readonly string[] Test_Results = { "Test Results", "Resultados de prueba", "Résultats du test", "Testergebnisse", "Risultati test" };
        private static readonly string[] Tester_IP_Address = { "Tester IP Address", "Dirección IP del tester", "Adresse IP du testeur", "IP-Adresse des Testers", "Indirizzo IP del tester" };
        /// <summary>
        /// The Italian entry keeps the English word.
        /// </summary>
        private static readonly string[] Throughput_text = { "Throughput", "Rendimiento", "Débit", "Durchsatz", "Throughput" };
        /// <summary>
        /// The German entry is "Telefon" rather than a literal translation.
        /// </summary>
        private static readonly string[] Voice = { "Voice", "Voz", "Voix", "Telefon", "Voce" };
        /// <summary>
        /// The abbreviation varies by language, and the German entry is NVP. Init_cable_screen
        /// places the formatted percentage after it, as in "VOP 69.5 %".
        /// </summary>
        private static readonly string[] VOP = { "VOP", "VP", "VP", "NVP", "VP" };
        private static readonly string[] Write_Net_Tester = { "Write Net Tester", "Escribir Net Tester", "Écrire le Net Tester", "Net Tester schreiben", "Scrivi Net Tester" };
    }
}
