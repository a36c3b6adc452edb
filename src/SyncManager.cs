/*
 * Holds the state shared by one sync session: filesystem paths resolved once at construction,
 * option flags, job and byte counters, the current server config, the user profile, the addon
 * list, UI handles, a table of interface texts and two URL escape tables. The constructor fills
 * all of this, and the user profile depends on the application data path being set first.
 * LoadLanguage writes German defaults into the text table, copies every .lng file a search finds
 * into the application data path, then overlays numbered entries from the chosen language file.
 * FitText shrinks a button's or label's font and trims its text until it fits a given width.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;

namespace A
{
	internal sealed partial class SyncManager
	{
		internal SyncManager(MetroLabel statusLabel)
		{
			this.statusLabel = statusLabel;
			// The application data folder is built with the literal "\\JustSyncArmA" as its last
			// segment; language files are copied here and the user profile folder sits beneath it.
			this.appDataPath = JF.A(MG.A((Environment.SpecialFolder)VD.A(5372)), "\\JustSyncArmA");
			// Read once, from the lookup keyed by the name "windir"; later changes to that value
			// are not picked up by WindowsPath.
			this.windowsPath = OG.A("windir");
			this.tempPath = NG.A();
			this.specialFolderPath = MG.A((Environment.SpecialFolder)VD.A(5376));
			// Version text and assembly location are captured once here, and their getters return
			// these stored strings.
			this.assemblyVersionText = JG.A(KG.A(LG.A(IG.A())));
			this.assemblyLocation = HG.A(IG.A());
			this.RunningDownloads = VD.A(5380);
			this.RunningJobs = VD.A(5384);
			this.RunningCopies = VD.A(5388);
			this.ProcessedBytes = VD.A(5392);
			this.MaxRunningJobs = VD.A(5396);
			this.separateInstall = (VD.A(5400) != 0);
			this.secondOption = (VD.A(5404) != 0);
			this.thirdOption = (VD.A(5408) != 0);
			this.fourthOption = (VD.A(5412) != 0);
			this.anythingUpdated = (VD.A(5416) != 0);
			this.sixthOption = (VD.A(5420) != 0);
			this.calculatingSizes = (VD.A(5424) != 0);
			// These fields are assigned directly, not through the GameDirectory setter, so
			// convertedText starts empty rather than as a conversion of an empty directory.
			this.gameDirectory = string.Empty;
			this.convertedText = string.Empty;
			this.comPath = string.Empty;
			this.secondaryParameter = string.Empty;
			this.passwordHash = string.Empty;
			this.pictureFile = string.Empty;
			this.additionalText = string.Empty;
			this.currentConfig = PAB.A;
			this.mirrorFile = QAB.A;
			this.updateCache = RAB.A;
			this.progressWindow = SAB.A;
			this.texts = FAB.A(VD.A(5428));
			this.availableMemoryCounter = new PerformanceCounter();
			this.syncRoot = new object();
			this.builder = new StringBuilder();
			// The table is filled as character/escape pairs, each character written right before
			// its percent escape, for example '?' beside "%3F".
			this.urlEscapes = FAB.A(VD.A(5432));
			// The "%" pair comes first here. When pairs are applied in order to encode, escaping
			// '%' first keeps the '%' produced by every later escape from being escaped again, so
			// a space becomes "%20" and not "%2520".
			this.urlEscapes[VD.A(5436)] = "%";
			this.urlEscapes[VD.A(5440)] = "%25";
			this.urlEscapes[VD.A(5444)] = "?";
			this.urlEscapes[VD.A(5448)] = "%3F";
			// The umlauts and 'ß' map to single-byte Latin-1 codes such as "%C4", not to
			// multi-byte UTF-8 sequences, so the other side must read them as Latin-1.
			this.urlEscapes[VD.A(5452)] = "Ä";
			this.urlEscapes[VD.A(5456)] = "%C4";
			this.urlEscapes[VD.A(5460)] = "Ü";
			this.urlEscapes[VD.A(5464)] = "%DC";
			this.urlEscapes[VD.A(5468)] = "Ö";
			this.urlEscapes[VD.A(5472)] = "%D6";
			this.urlEscapes[VD.A(5476)] = "ä";
			this.urlEscapes[VD.A(5480)] = "%E4";
			this.urlEscapes[VD.A(5484)] = "ü";
			this.urlEscapes[VD.A(5488)] = "%FC";
			this.urlEscapes[VD.A(5492)] = "ö";
			this.urlEscapes[VD.A(5496)] = "%F6";
			this.urlEscapes[VD.A(5500)] = "ß";
			this.urlEscapes[VD.A(5504)] = "%DF";
			// A space maps to "%20", not to '+'.
			this.urlEscapes[VD.A(5508)] = " ";
			this.urlEscapes[VD.A(5512)] = "%20";
			this.urlEscapes[VD.A(5516)] = ";";
			this.urlEscapes[VD.A(5520)] = "%3B";
			this.urlEscapes[VD.A(5524)] = "=";
			this.urlEscapes[VD.A(5528)] = "%3D";
			this.urlEscapes[VD.A(5532)] = "(";
			this.urlEscapes[VD.A(5536)] = "%28";
			this.urlEscapes[VD.A(5540)] = ")";
			this.urlEscapes[VD.A(5544)] = "%29";
			this.urlEscapes[VD.A(5548)] = "<";
			this.urlEscapes[VD.A(5552)] = "%3C";
			this.urlEscapes[VD.A(5556)] = ">";
			this.urlEscapes[VD.A(5560)] = "%3E";
			this.urlEscapes[VD.A(5564)] = "@";
			this.urlEscapes[VD.A(5568)] = "%40";
			this.urlEscapes[VD.A(5572)] = "[";
			this.urlEscapes[VD.A(5576)] = "%5B";
			this.urlEscapes[VD.A(5580)] = "]";
			this.urlEscapes[VD.A(5584)] = "%5D";
			this.urlEscapes[VD.A(5588)] = "\\";
			this.urlEscapes[VD.A(5592)] = "%5C";
			this.urlEscapes[VD.A(5596)] = "^";
			this.urlEscapes[VD.A(5600)] = "%5E";
			this.urlEscapes[VD.A(5604)] = "{";
			this.urlEscapes[VD.A(5608)] = "%7B";
			this.urlEscapes[VD.A(5612)] = "}";
			this.urlEscapes[VD.A(5616)] = "%7D";
			this.urlEscapes[VD.A(5620)] = "&";
			this.urlEscapes[VD.A(5624)] = "%26";
			this.urlEscapes[VD.A(5628)] = "#";
			this.urlEscapes[VD.A(5632)] = "%23";
			// Same pairs as urlEscapes, except that the "%" pair is moved to the end.
			this.urlEscapesPercentLast = FAB.A(VD.A(5636));
			this.urlEscapesPercentLast[VD.A(5640)] = "?";
			this.urlEscapesPercentLast[VD.A(5644)] = "%3F";
			this.urlEscapesPercentLast[VD.A(5648)] = "Ä";
			this.urlEscapesPercentLast[VD.A(5652)] = "%C4";
			this.urlEscapesPercentLast[VD.A(5656)] = "Ü";
			this.urlEscapesPercentLast[VD.A(5660)] = "%DC";
			this.urlEscapesPercentLast[VD.A(5664)] = "Ö";
			this.urlEscapesPercentLast[VD.A(5668)] = "%D6";
			this.urlEscapesPercentLast[VD.A(5672)] = "ä";
			this.urlEscapesPercentLast[VD.A(5676)] = "%E4";
			this.urlEscapesPercentLast[VD.A(5680)] = "ü";
			this.urlEscapesPercentLast[VD.A(5684)] = "%FC";
			this.urlEscapesPercentLast[VD.A(5688)] = "ö";
			this.urlEscapesPercentLast[VD.A(5692)] = "%F6";
			this.urlEscapesPercentLast[VD.A(5696)] = "ß";
			this.urlEscapesPercentLast[VD.A(5700)] = "%DF";
			this.urlEscapesPercentLast[VD.A(5704)] = " ";
			this.urlEscapesPercentLast[VD.A(5708)] = "%20";
			this.urlEscapesPercentLast[VD.A(5712)] = ";";
			this.urlEscapesPercentLast[VD.A(5716)] = "%3B";
			this.urlEscapesPercentLast[VD.A(5720)] = "=";
			this.urlEscapesPercentLast[VD.A(5724)] = "%3D";
			this.urlEscapesPercentLast[VD.A(5728)] = "(";
			this.urlEscapesPercentLast[VD.A(5732)] = "%28";
			this.urlEscapesPercentLast[VD.A(5736)] = ")";
			this.urlEscapesPercentLast[VD.A(5740)] = "%29";
			this.urlEscapesPercentLast[VD.A(5744)] = "<";
			this.urlEscapesPercentLast[VD.A(5748)] = "%3C";
			this.urlEscapesPercentLast[VD.A(5752)] = ">";
			this.urlEscapesPercentLast[VD.A(5756)] = "%3E";
			this.urlEscapesPercentLast[VD.A(5760)] = "@";
			this.urlEscapesPercentLast[VD.A(5764)] = "%40";
			this.urlEscapesPercentLast[VD.A(5768)] = "[";
			this.urlEscapesPercentLast[VD.A(5772)] = "%5B";
			this.urlEscapesPercentLast[VD.A(5776)] = "]";
			this.urlEscapesPercentLast[VD.A(5780)] = "%5D";
			this.urlEscapesPercentLast[VD.A(5784)] = "\\";
			this.urlEscapesPercentLast[VD.A(5788)] = "%5C";
			this.urlEscapesPercentLast[VD.A(5792)] = "^";
			this.urlEscapesPercentLast[VD.A(5796)] = "%5E";
			this.urlEscapesPercentLast[VD.A(5800)] = "{";
			this.urlEscapesPercentLast[VD.A(5804)] = "%7B";
			this.urlEscapesPercentLast[VD.A(5808)] = "}";
			this.urlEscapesPercentLast[VD.A(5812)] = "%7D";
			this.urlEscapesPercentLast[VD.A(5816)] = "&";
			this.urlEscapesPercentLast[VD.A(5820)] = "%26";
			this.urlEscapesPercentLast[VD.A(5824)] = "#";
			this.urlEscapesPercentLast[VD.A(5828)] = "%23";
			// With "%25" last, pairs applied in order to decode turn "%2520" into "%20" and stop
			// there, instead of going on to decode it into a space.
			this.urlEscapesPercentLast[VD.A(5832)] = "%";
			this.urlEscapesPercentLast[VD.A(5836)] = "%25";
			// This needs AppDataPath, so it must stay after appDataPath is assigned; the profile
			// lives in the "\\Userprofile" subfolder as "Userprofile.conf".
			this.userProfile = new UserProfile(this, JF.A(this.AppDataPath, "\\Userprofile"), "Userprofile.conf");
			// Items starts as an empty list, not null, so it can be enumerated before any addons
			// are loaded.
			this.items = new List<Addon>();
			this.updateCache = new UpdateCache(this);
		}

		public string AppDataPath
		{
			get
			{
				return this.appDataPath;
			}
		}

		public string WindowsPath
		{
			get
			{
				return this.windowsPath;
			}
		}

		public string TempPath
		{
			get
			{
				return this.tempPath;
			}
		}

		public string SpecialFolderPath
		{
			get
			{
				return this.specialFolderPath;
			}
		}

		public string AssemblyVersionText
		{
			get
			{
				return this.assemblyVersionText;
			}
		}

		public string AssemblyLocation
		{
			get
			{
				return this.assemblyLocation;
			}
		}

		public string GameDirectory
		{
			get
			{
				return this.gameDirectory;
			}
			set
			{
				// Every assignment also recomputes convertedText from the new value, so
				// ConvertedText always follows the last directory that was set.
				this.gameDirectory = value;
				this.convertedText = YE.A(value, ZE.A());
			}
		}

		/// <summary>
		/// Read-only; it changes only as a side effect of setting GameDirectory.
		/// </summary>
		public string ConvertedText
		{
			get
			{
				return this.convertedText;
			}
		}

		public string ComPath
		{
			get
			{
				return this.comPath;
			}
			set
			{
				this.comPath = value;
			}
		}

		public string PasswordHash
		{
			get
			{
				return this.passwordHash;
			}
			set
			{
				// A value is stored only when a check on it equals a fixed number. Any other value
				// is dropped without an exception, and the previous hash is kept.
				if (SF.A(value) == VD.A(308))
				{
					this.passwordHash = value;
				}
			}
		}

		public string PictureFile
		{
			get
			{
				return this.pictureFile;
			}
			set
			{
				this.pictureFile = value;
			}
		}

		public string AdditionalText
		{
			get
			{
				return this.additionalText;
			}
			set
			{
				this.additionalText = value;
			}
		}

		public bool SeparateInstall
		{
			get
			{
				return this.separateInstall;
			}
			set
			{
				this.separateInstall = value;
			}
		}

		/// <summary>
		/// RealSpeed and HasWriteAccess have private setters, so only code inside SyncManager can
		/// change these flags.
		/// </summary>
		public bool RealSpeed
		{
			get
			{
				return this.secondOption;
			}
			private set
			{
				this.secondOption = value;
			}
		}

		public bool HasWriteAccess
		{
			get
			{
				return this.thirdOption;
			}
			private set
			{
				this.thirdOption = value;
			}
		}

		/// <summary>
		/// A plain flag with no locking; a thread that reads it sees whatever value was last
		/// written.
		/// </summary>
		public bool Paused
		{
			get
			{
				return this.fourthOption;
			}
			set
			{
				this.fourthOption = value;
			}
		}

		public bool CalculatingSizes
		{
			get
			{
				return this.calculatingSizes;
			}
			set
			{
				this.calculatingSizes = value;
			}
		}

		public string[] Texts
		{
			get
			{
				return this.texts;
			}
		}

		public MetroLabel StatusLabel
		{
			get
			{
				return this.statusLabel;
			}
		}

		public List<Addon> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				// Replacing the list swaps the reference. Code that kept the old list keeps
				// reading that list and not the new one.
				this.items = value;
			}
		}

		public ServerConfig CurrentConfig
		{
			get
			{
				return this.currentConfig;
			}
			set
			{
				this.currentConfig = value;
			}
		}

		public UserProfile UserProfile
		{
			get
			{
				return this.userProfile;
			}
		}

		public PerformanceCounter AvailableMemoryCounter
		{
			get
			{
				return this.availableMemoryCounter;
			}
			set
			{
				this.availableMemoryCounter = value;
			}
		}

		public UpdateCache UpdateCache
		{
			get
			{
				return this.updateCache;
			}
			set
			{
				this.updateCache = value;
			}
		}

		public bool AnythingUpdated
		{
			get
			{
				return this.anythingUpdated;
			}
			set
			{
				this.anythingUpdated = value;
			}
		}

		public FileDescriptor MirrorFile
		{
			get
			{
				return this.mirrorFile;
			}
			set
			{
				this.mirrorFile = value;
			}
		}

		public ProgressWindow ProgressWindow
		{
			get
			{
				return this.progressWindow;
			}
			set
			{
				this.progressWindow = value;
			}
		}

		/// <summary>
		/// Sets up the text table in three steps that must run in this order: German defaults,
		/// copying language files into AppDataPath, then overlaying entries from one file. Any slot
		/// the file leaves out keeps its default.
		/// </summary>
		public bool LoadLanguage()
		{
			SyncManager.LanguageFiles languageState = new SyncManager.LanguageFiles();
			languageState.rq = this;
			// German is the fallback language. With no usable language file, every string below is
			// shown as written here, and placeholders such as {0} are filled by callers.
			this.texts[VD.A(312)] = "{0} Pfad:";
			this.texts[VD.A(316)] = "";
			this.texts[VD.A(320)] = "Durchsuchen";
			this.texts[VD.A(324)] = "Separate Installation (+ {0})";
			this.texts[VD.A(328)] = "Aktion";
			this.texts[VD.A(332)] = "Verbinden";
			this.texts[VD.A(336)] = "Verknüpfung erstellen";
			this.texts[VD.A(340)] = "Aktualisierung starten";
			this.texts[VD.A(344)] = "Die angegebene ID konnte nicht gefunden werden.";
			this.texts[VD.A(348)] = "Addons";
			this.texts[VD.A(352)] = "Bereits installierte Version";
			this.texts[VD.A(356)] = "Aktuelle Version";
			this.texts[VD.A(360)] = "ACE-Profilname";
			this.texts[VD.A(364)] = "Info";
			this.texts[VD.A(368)] = "oder wählen Sie ein vorhandenen\n{0} Profilnamen als ACE Profilnamen aus:";
			this.texts[VD.A(372)] = "JustSyncArmA wird gestartet";
			this.texts[VD.A(376)] = "Bitte warten";
			this.texts[VD.A(380)] = "Auswahl der Konfigurationsdatei";
			this.texts[VD.A(384)] = "Wählen Sie eines der Konfigurationsdateien aus:";
			this.texts[VD.A(388)] = "Der {0} Pfad ist ungültig, bitte korrigieren!";
			this.texts[VD.A(392)] = "Ungültiger {0} Pfad";
			this.texts[VD.A(396)] = "Die {0} oder die {1} Datei muss sich in diesen Pfad befinden";
			this.texts[VD.A(400)] = "{0} Pfad auswählen";
			this.texts[VD.A(404)] = "Wird pausiert";
			this.texts[VD.A(408)] = "Folgende Datei konnte nicht vollständig entpackt werden:\n{0}\nBitte informieren Sie den zuständigen Server-Administrator, falls Sie alle Fehler, die Ihrerseits bestehen könnten, ausschließen können.";
			this.texts[VD.A(412)] = "Sie haben keine Schreibrechte für diesen Ordner";
			this.texts[VD.A(416)] = "";
			this.texts[VD.A(420)] = "Die Datei {0} muss sich in diesen Pfad befinden";
			this.texts[VD.A(424)] = "{0} Pfad auswählen";
			this.texts[VD.A(428)] = "Zurzeit werden Wartungsarbeiten durchgeführt.\nBitte versuchen Sie es später erneut.";
			this.texts[VD.A(432)] = "{0} Dateien werden gesucht";
			this.texts[VD.A(436)] = "Die URL in der Konfigurationsdatei ist ungültig.\nEntweder stehen die Serverdaten nicht mehr zur Verfügung oder Sie haben eine ungültige URL eingegeben";
			this.texts[VD.A(440)] = "Alle notwendigen Tools wurden erfolgreich erstellt";
			this.texts[VD.A(444)] = "Achtung! JustSyncArmA wurde mit Administrator-Rechten gestartet. Wenn es nicht notwendig sein sollte, das Spiel mit Administrator-Rechten zu starten, dann klicken Sie bitte auf Nein und erstellen Sie stattdessen eine Verknüpfung. Es ist schon vorgekommen, dass durch die Installation von Addons Viren auf den Computern verteilt und durch das Starten des Spiels aktiviert wurden. Wenn Sie nun das Spiel mit Administrator-Rechten starten, besteht die Gefahr, dass solche Viren und weitere Sicherheitslücken des Spiels Schaden auf Ihr System anrichten können.\n\nSind Sie sich sicher, dass Sie das Spiel mit Administrator-Rechten starten wollen?";
			this.texts[VD.A(448)] = "Ungefähre Downloadgröße wird für {0} vorberechnet";
			this.texts[VD.A(452)] = "Die vorhandenen Dateien sind bereits aktuell";
			this.texts[VD.A(456)] = "Installiere:";
			this.texts[VD.A(460)] = "Wählen Sie zuerst ein Addon aus";
			this.texts[VD.A(464)] = "Die Addons wurden erfolgreich installiert";
			this.texts[VD.A(468)] = "Das Programm läuft bereits";
			this.texts[VD.A(472)] = "Die Konfigurationsdatei wurde automatisch nach {0} verschoben";
			this.texts[VD.A(476)] = "Die Konfigurationsdateien wurden automatisch nach {0} verschoben";
			this.texts[VD.A(480)] = "Unter {0} konnte keine gültige Konfigurationsdatei gefunden werden";
			this.texts[VD.A(484)] = "Die ausgewählte Konfigurationsdatei ist ungültig";
			this.texts[VD.A(488)] = "Die URL in der Konfigurationsdatei ist ungültig.\nEs dürfen keine Leerzeichen enthalten sein, außerdem muss in der Konfigurationsdatei mindestens ein Eintrag existieren.";
			this.texts[VD.A(492)] = "Die Server sind momentan nicht erreichbar.\nBitte vergewissern Sie sich, dass das Programm Zugriff auf das Internet hat und überprüfen Sie die URLs in der Konfigurationsdatei:";
			this.texts[VD.A(496)] = "Anzahl der verbleibenden Entpackprozesse: {0}";
			this.texts[VD.A(500)] = "JustSyncArmA benötigt für die Ordner erhöhte Rechte.\nBitte starten Sie die Aktualisierung einmalig erneut als Administrator, damit die Rechte automatisch korrigiert werden.";
			this.texts[VD.A(504)] = "Speicherort der Verknüpfung";
			this.texts[VD.A(508)] = "Verknüpfung wurde erstellt";
			this.texts[VD.A(512)] = "Entpacke:";
			this.texts[VD.A(516)] = "Download:";
			this.texts[VD.A(520)] = "Dieses Addon wird vom Server vorausgesetzt";
			this.texts[VD.A(524)] = "Schreibrechte werden überprüft und ggf. korrigiert";
			this.texts[VD.A(528)] = "Folgende Datei konnte nicht vollständig heruntergeladen werden:\n{0}\nBitte informieren Sie den zuständigen Server-Administrator, falls Sie alle Fehler, die Ihrerseits bestehen könnten, ausschließen können.";
			this.texts[VD.A(532)] = "Pause";
			this.texts[VD.A(536)] = "Weiter";
			this.texts[VD.A(540)] = "Fehlende Parameter:\n{0}";
			this.texts[VD.A(544)] = "Soll ein weiteres ArmA Spiel als Mod integriert werden? (Wird für Steam benötigt)";
			this.texts[VD.A(548)] = "Batch wurde erstellt";
			this.texts[VD.A(552)] = "Sie müssen zuerst die Anwendung beenden, bevor Sie die Addons aktualisieren können:\n{0}";
			this.texts[VD.A(556)] = "Ungültiger Ordner";
			this.texts[VD.A(560)] = "Dieser Ordner muss folgende Datei enthalten: {0} . Außerdem darf hier nicht der selbe Ordner ausgewählt werden, indem die Addons bereits installiert wurden.";
			this.texts[VD.A(564)] = "Nicht lesbar";
			this.texts[VD.A(568)] = "Updategröße";
			this.texts[VD.A(572)] = "Durch den ACE-Profilnamen können Sie später während des Spiels eindeutig identifiziert werden. Für die meisten Server ist es dringend erforderlich, dass Sie hierfür den gleichen Namen wie Ihren {0} Nicknamen verwenden";
			this.texts[VD.A(576)] = "Löschen";
			this.texts[VD.A(580)] = "Sonstige";
			this.texts[VD.A(584)] = "Zusätzlicher ArmA Pfad als Mod integrieren";
			this.texts[VD.A(588)] = "Config-Updates werden gesucht";
			this.texts[VD.A(592)] = "Server werden überprüft";
			this.texts[VD.A(596)] = "{0} und {1} Pfade werden gesucht";
			this.texts[VD.A(600)] = "Versionen";
			this.texts[VD.A(604)] = "Soll die Userconfig für {0} aktualisiert werden?";
			this.texts[VD.A(608)] = "Cache wird gesäubert";
			this.texts[VD.A(612)] = "Anwendung wird aktualisiert";
			this.texts[VD.A(616)] = "Die Version dieser Anwendung ist veraltet und wird nicht vom Server unterstützt.";
			this.texts[VD.A(620)] = "Die Version dieser Anwendung ist zu aktuell und wird nicht vom Server unterstützt.";
			this.texts[VD.A(624)] = "Update fehlgeschlagen.\nBitte informieren Sie den zuständigen Server-Administrator, falls Sie alle Fehler, die Ihrerseits bestehen könnten, ausschließen können.";
			this.texts[VD.A(628)] = "Spiel starten";
			this.texts[VD.A(632)] = "Nicht genügend Speicher vorhanden";
			this.texts[VD.A(636)] = "Neustart";
			this.texts[VD.A(640)] = "Passworteingabe";
			this.texts[VD.A(644)] = "Passwort:";
			this.texts[VD.A(648)] = "Falsches Passwort!";
			this.texts[VD.A(652)] = "Die Zeichenfolgen der Leistungsindikatoren müssen erneuert werden.\nDazu muss JustSyncArmA einmalig als Administrator ausgeführt werden.";
			this.texts[VD.A(656)] = "Die heruntergeladene JustSyncArmA-Version entspricht nicht der vorgegebenen Version. Bitte informieren Sie den zuständigen Administrator darüber.";
			this.texts[VD.A(660)] = "Der Server erfordert folgende JustSyncArmA Version:\n{0}";
			this.texts[VD.A(664)] = "Werkseinstellungen";
			this.texts[VD.A(668)] = "Alle Einstellungen wurden erfolgreich zurückgesetzt.";
			this.texts[VD.A(672)] = "Die Serveradresse des Parameters {0} muss im Parameter DownloadServers vorkommen. Es sind keine externe Server erlaubt!";
			this.texts[VD.A(676)] = "Diese Konfigurationsdatei ist nicht mehr gültig.";
			this.texts[VD.A(680)] = "Bild wird heruntergeladen";
			this.texts[VD.A(684)] = "Cache wird überprüft:";
			this.texts[VD.A(688)] = "Alte Dateien löschen";
			this.texts[VD.A(692)] = "Seit dem letzten Update werden einige Dateien und Ordner nicht mehr angeboten. Welche sollen gelöscht werden?";
			this.texts[VD.A(696)] = "Alle selektieren";
			this.texts[VD.A(700)] = "Alle deselektieren";
			this.texts[VD.A(704)] = "Folgende Dateien/Ordner konnten nicht gelöscht werden:\n{0}";
			this.texts[VD.A(708)] = "Zusätzliche Angaben";
			this.texts[VD.A(712)] = "Eigene Spiel Parameter verwenden";
			this.texts[VD.A(716)] = "Bitte geben Sie hier die gewünschten Parameter ein. (Die Angabe muss nicht mit einem Leerzeichen anfangen oder enden. Folgende Zeichen werden nicht unterstützt: | ° ~ ) (Beispiel: -cpuCount=8 -exThreads=7)";
			this.texts[VD.A(720)] = "Das Programm wurde immer noch nicht mit Administratorrechten gestartet. Die Benutzer-Rechte werden erst dann korrigiert, wenn Sie die Aktualisierung als Administrator ausführen. Falls Sie die Schreibrechte selbst korrigiert haben sollten, dann löschen Sie bitte folgende Datei, damit diese Meldung nicht mehr erscheint: {0}";
			this.texts[VD.A(724)] = "Der Performance-Counter konnte trotz Zurücksetzung nicht angesprochen werden.";
			this.texts[VD.A(728)] = "Dadurch, dass diese Konfiguration mit anderen verknüpft ist, würden folgende Konfigurationen ebenfalls gelöscht werden:\n\n{0}\nTrotzdem löschen?";
			this.texts[VD.A(732)] = "JustSyncArmA darf sich nicht im ausgewählten {0} Pfad befinden.";
			this.texts[VD.A(736)] = "(D)";
			this.texts[VD.A(740)] = "(K)";
			this.texts[VD.A(744)] = "D {0} Downloadgröße, K {0} Kopiergröße";
			// Collects the paths of .lng files from a directory search; LanguageFiles.A copies
			// each one by index.
			languageState.rp = VG.A(WG.A(HG.A(XG.A())), "*.lng", (SearchOption)VD.A(748));
			// When the search finds nothing, the copy step is skipped and only files already in
			// AppDataPath can be loaded.
			if (CAB.A(languageState.rp) != 0)
			{
				int fromInclusive = VD.A(752);
				int toExclusive = (int)CAB.A(languageState.rp);
				ParallelOptions parallelOptions = RG.A();
				QG.A(parallelOptions, (int)CAB.A(languageState.rp));
				// Every index from the start value up to the file count is passed to
				// LanguageFiles.A, and the options are set from that same count.
				PG.A(fromInclusive, toExclusive, parallelOptions, new Action<int>(languageState.A));
			}
			// The language name picks the file "<AppDataPath>\\<language>.lng". If that file is
			// missing but "All.lng" exists, "All" is used instead.
			string language = TG.A(UG.A());
			if (!FF.A(ZF.A(this.AppDataPath, "\\", language, ".lng")))
			{
				if (FF.A(JF.A(this.AppDataPath, "\\All.lng")))
				{
					language = "All";
				}
			}
			// When neither file exists, the table keeps only the defaults.
			if (FF.A(ZF.A(this.AppDataPath, "\\", language, ".lng")))
			{
				SyncManager.LanguageEntries lineState = new SyncManager.LanguageEntries();
				lineState.ru = languageState;
				string content = IF.A(ZF.A(this.AppDataPath, "\\", language, ".lng"));
				// All CR and LF characters are removed before splitting, so entries are separated
				// only by the separator character. A line break inside a text must be written as
				// the two characters backslash and n.
				content = SG.A(SG.A(content, "\r", string.Empty), "\n", string.Empty);
				char[] separators = BAB.A(VD.A(756));
				separators[VD.A(760)] = (char)VD.A(764);
				lineState.rt = NF.A(content, separators);
				// An empty split result skips parsing, so the defaults stay as they are.
				if (CAB.A(lineState.rt) != 0)
				{
					int lineFrom = VD.A(768);
					int lineTo = (int)CAB.A(lineState.rt);
					ParallelOptions lineOptions = RG.A();
					QG.A(lineOptions, (int)CAB.A(lineState.rt));
					PG.A(lineFrom, lineTo, lineOptions, new Action<int>(lineState.A));
				}
			}
			return VD.A(772) != 0;
		}

		/// <summary>
		/// Returns text that fits maxWidth. For a button it works only on the returned string. For
		/// a label it may also change the label's font and its Text while it measures.
		/// </summary>
		public string FitText(MetroLabel label, MetroButton button, int maxWidth, bool useButton)
		{
			SyncManager.FitTextControls controls = new SyncManager.FitTextControls();
			controls.rx = button;
			controls.ry = label;
			// Button path: it may reduce the font size, then trims characters from the text. It
			// returns without adding an ellipsis.
			if (useButton)
			{
				string buttonText = DH.A(controls.rx);
				Size buttonSize = AH.A(buttonText, BH.A(controls.rx));
				// When the text is too wide at the current font, the button's font size is changed
				// once before any trimming.
				if (ZG.A(ref buttonSize) > maxWidth)
				{
					object[] sizeArgs = ZZ.A(VD.A(776));
					sizeArgs[VD.A(780)] = (MetroButtonSize)VD.A(784);
					VE.A(controls.rx, new Action<MetroButtonSize>(controls.A), sizeArgs);
				}
				// The text is measured again, because the font may have changed since the first
				// measurement.
				buttonSize = AH.A(buttonText, BH.A(controls.rx));
				// Each pass trims the text by a fixed amount and measures again. The loop stops
				// when the text fits or its length falls to a floor, so very short text can still
				// be wider than maxWidth.
				while (ZG.A(ref buttonSize) > maxWidth && SF.A(buttonText) > VD.A(804))
				{
					buttonText = CH.A(buttonText, VD.A(792), SF.A(buttonText) - VD.A(796));
					buttonSize = AH.A(buttonText, BH.A(controls.rx));
				}
				return buttonText;
			}
			// Label path: the label's own width is checked as well as the measured width of the
			// string.
			string labelText = DH.A(controls.ry);
			if (YG.A(controls.ry) > maxWidth)
			{
				object[] labelSizeArgs = ZZ.A(VD.A(808));
				labelSizeArgs[VD.A(812)] = (MetroLabelSize)VD.A(816);
				VE.A(controls.ry, new Action<MetroLabelSize>(controls.A), labelSizeArgs);
			}
			// If the label is still too wide after the font change, its Text is set to a trimmed
			// copy. The local labelText is not changed by this step.
			if (YG.A(controls.ry) > maxWidth)
			{
				object[] textArgs = ZZ.A(VD.A(820));
				textArgs[VD.A(824)] = CH.A(labelText, VD.A(828), SF.A(labelText) - VD.A(832));
				VE.A(controls.ry, new Action<string>(controls.A), textArgs);
			}
			bool shortened = VD.A(836) != 0;
			// The text is measured with "..." appended, so the ellipsis added at the end also fits
			// within maxWidth.
			Size labelSize = AH.A(JF.A(labelText, "..."), BH.A(controls.ry));
			// The loop goes on while the text plus ellipsis is too wide or the label is still too
			// wide. Each pass writes the trimmed text into the label, so the label's width is read
			// again on the next check.
			while ((ZG.A(ref labelSize) > maxWidth || YG.A(controls.ry) > maxWidth) && SF.A(labelText) > VD.A(860))
			{
				labelText = CH.A(labelText, VD.A(840), SF.A(labelText) - VD.A(844));
				object[] loopArgs = ZZ.A(VD.A(848));
				loopArgs[VD.A(852)] = labelText;
				VE.A(controls.ry, new Action<string>(controls.B), loopArgs);
				if (!shortened)
				{
					// The flag records that at least one trim happened, and that decides whether
					// an ellipsis is added.
					shortened = VD.A(856) != 0;
				}
				labelSize = AH.A(JF.A(labelText, "..."), BH.A(controls.ry));
			}
			// "..." is added only after trimming and only when enough characters are left, so
			// untrimmed text is returned as it is. The label keeps the trimmed text without the
			// ellipsis.
			if (shortened)
			{
				if (SF.A(labelText) > VD.A(864))
				{
					labelText = JF.A(labelText, "...");
				}
			}
			return labelText;
		}

		/// <summary>
		/// Holds the SyncManager and the found file paths, so each indexed call to A can reach
		/// both.
		/// </summary>
		private sealed class LanguageFiles
		{
			public SyncManager rq;

			public string[] rp;

			// Installs the language file rp[i] found next to the program into AppDataPath
			internal void A(int i)
			{
				// The existence check is repeated on every call. Directory.CreateDirectory does
				// not fail when the folder already exists, so calls that overlap are harmless
				// here.
				if (!Directory.Exists(this.rq.AppDataPath))
				{
					Directory.CreateDirectory(this.rq.AppDataPath);
				}
				// Overwrite is enabled, so each load replaces any earlier copy with the file found
				// by the search. A locked target file raises an IOException here.
				File.Copy(this.rp[i], Path.Combine(this.rq.AppDataPath, Path.GetFileName(this.rp[i])), true);
			}
		}

		/// <summary>
		/// Holds the split language entries and a link back through LanguageFiles to the
		/// SyncManager whose text table is filled.
		/// </summary>
		private sealed class LanguageEntries
		{
			public SyncManager.LanguageFiles ru;

			public string[] rt;

			// Parses the entry "<slot>=<text>" rt[i] into the text table ("\n" stands for a line break)
			internal void A(int i)
			{
				// Only the first '=' splits the entry, so the text part may itself contain '='.
				int separator = this.rt[i].IndexOf('=');
				int slot;
				// An entry is skipped when the key is empty (separator at index 0 or missing), is
				// not an integer, or falls outside the table. For example, "12=Hallo" passes when
				// texts has more than 12 slots, but "-1=x" and "abc=x" are ignored.
				if (separator > 0 && int.TryParse(this.rt[i].Substring(0, separator).Trim(), out slot) && slot >= 0 && slot < this.ru.rq.texts.Length)
				{
					string text = this.rt[i].Substring(separator + 1);
					// An empty text after '=' keeps the current value for that slot. If two
					// entries name the same slot, the one written last wins.
					if (text.Length > 0)
					{
						// For example, "5=Zeile1\\nZeile2" stores "Zeile1", a real line break,
						// then "Zeile2" in slot 5.
						this.ru.rq.texts[slot] = text.Replace("\\n", "\n");
					}
				}
			}
		}

		/// <summary>
		/// Holds the button and label from FitText, so delegates built from these methods can set
		/// their font size or text when the calls are passed on through an argument array.
		/// </summary>
		private sealed class FitTextControls
		{
			public MetroButton rx;

			public MetroLabel ry;

			internal void A(MetroButtonSize size)
			{
				this.rx.FontSize = size;
			}

			internal void A(MetroLabelSize size)
			{
				this.ry.FontSize = size;
			}

			/// <summary>
			/// A and B both assign the label's Text. FitText uses A for the first trim and B inside
			/// its trimming loop.
			/// </summary>
			internal void A(string text)
			{
				this.ry.Text = text;
			}

			internal void B(string text)
			{
				this.ry.Text = text;
			}
		}

		/// <summary>
		/// Public counters for files, jobs, downloads, copies and bytes. Any code holding the
		/// instance can read and write them directly.
		/// </summary>
		public int MaxRunningJobs;

		public int PlannedFiles;

		public long ProcessedBytes;

		public long RunningDownloads;

		public long RunningJobs;

		public long RunningCopies;

		private int startedFiles;

		private bool separateInstall;

		private bool secondOption;

		private bool thirdOption;

		private bool fourthOption;

		private bool anythingUpdated;

		private bool sixthOption;

		private bool calculatingSizes;

		private string appDataPath;

		private string windowsPath;

		private string tempPath;

		private string specialFolderPath;

		private string assemblyVersionText;

		private string assemblyLocation;

		private string gameDirectory;

		private string convertedText;

		private string comPath;

		private string secondaryParameter;

		private string passwordHash;

		private string pictureFile;

		private string additionalText;

		/// <summary>
		/// The interface text table, indexed by slot number. Language files can only overwrite
		/// existing slots and never add new ones, because LanguageEntries.A checks every slot
		/// against its length.
		/// </summary>
		private string[] texts;

		private string[] urlEscapes;

		/// <summary>
		/// Internal, unlike urlEscapes, so other types in the assembly can read the percent-last
		/// table directly.
		/// </summary>
		internal string[] urlEscapesPercentLast;

		private ServerConfig currentConfig;

		private FileDescriptor mirrorFile;

		private UserProfile userProfile;

		private PerformanceCounter availableMemoryCounter;

		private object syncRoot;

		private StringBuilder builder;

		private UpdateCache updateCache;

		private ProgressWindow progressWindow;

		private Form form;

		private List<Addon> items;

		/// <summary>
		/// The label passed to the constructor, returned unchanged by StatusLabel.
		/// </summary>
		private MetroLabel statusLabel;
	}
}
