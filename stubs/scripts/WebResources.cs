// Declares the client-script stand-ins in this folder as web resources of GMaps.dll, under the names
// GMapHelper.AddJavascriptFileResource asks for, so the host's WebResource.axd serves them.
using System.Web.UI;

[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.contextmenucontrol_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.dragzoom_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.extmaptypecontrol_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.extstreetviewcontrol_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.keydragzoom_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.labeledmarker_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.mapiconmaker_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.markerclusterer_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.markertracker_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.popupmarker_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.snapshotcontrol_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.snaptoroute_packed.js", "text/javascript")]
[assembly: WebResource("Subgurim.Controles.Classes.UtilityLibrary.JavascriptFiles.tabbedmaxcontent_packed.js", "text/javascript")]
