/*
 * Renders a Street View panorama as a server control: it emits a container div and registers
 * startup script that creates the panorama in that div, positions it and attaches listeners. The
 * options and listener list live in ViewState, so they survive postbacks, and both getters return
 * a fresh default when nothing is stored. Rendering runs BuildManager, which registers a page-wide
 * helper script, then this control's script keyed by its map id, and finally returns the div HTML.
 * On a first request the load function is bound to the window load event; on a postback it is
 * started by a short timer.
 */
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System;
using System.Collections.Generic;
using System.Web.Configuration;
using Subgurim.Controls.GoogleMaps;
using Subgurim.Helpers;
using Subgurim.Web;

namespace Subgurim.Controles
{
  [ToolboxData("<{0}:GStreetviewPanorama runat=server></{0}:GStreetviewPanorama>")]
  public class GStreetviewPanorama : BaseGMap
  {
    /// <summary>
    /// ViewState keys; the listener key is also removed by resetListeners.
    /// </summary>
    protected const string StreetviewListenersViewstateKey = "StreetviewListenersViewstateKey";
    protected const string StreetviewPanoramaOptionsViewstateKey = "StreetviewPanoramaOptionsViewstateKey";

    /// <summary>
    /// Default constructor
    /// </summary>
    public GStreetviewPanorama()
    {
    }

    /// <summary>
    /// Constructor for the most usual params
    /// </summary>
    /// <param name="streetviewPanoramaOptions"></param>
    public GStreetviewPanorama(GStreetviewPanoramaOptions streetviewPanoramaOptions) : this()
    {
      StreetviewPanoramaOptions = streetviewPanoramaOptions;
    }

    public GStreetviewPanoramaOptions StreetviewPanoramaOptions
    {
      get
      {
        if (ViewState[StreetviewPanoramaOptionsViewstateKey] != null)
        {
          return (GStreetviewPanoramaOptions)ViewState[StreetviewPanoramaOptionsViewstateKey];
        }
        // This default is not written to ViewState, so changes to the returned object are lost
        // unless it is assigned back through the setter.
        return new GStreetviewPanoramaOptions();
      }
      set
      {
        ViewState[StreetviewPanoramaOptionsViewstateKey] = value;
      }
    }

    protected List<GStreetviewListener> StreetviewListeners
    {
      get
      {
        if (ViewState[StreetviewListenersViewstateKey] != null)
        {
          return (List<GStreetviewListener>)ViewState[StreetviewListenersViewstateKey];
        }
        // As with the options, a fresh list returned here is detached from ViewState.
        return new List<GStreetviewListener>();
      }
      set
      {
        ViewState[StreetviewListenersViewstateKey] = value;
      }
    }

    protected override void OnPreRender(System.EventArgs e)
    {
      // Registers the Maps API include before base pre-render so the API script is on the page
      // ahead of the startup script built in Render.
      GMapHelper.RegisterClientScriptGMapsInclude(Page, GoogleKey, Version, Language, GoogleMapsApiPremier);
      base.OnPreRender(e);
    }

    protected override void Render(HtmlTextWriter output)
    {
      // In the designer only a design-time view is written and no script is registered.
      if (DesignMode)
      {
        output.WriteLine(CreateDesignView());
      }
      else
      {
        //is Partial Rendering and it's not my Updatepanel?
        if (!IsInPartialRenderingAndItsNotMyUpdatePanel())
        {
          //is not a professional license
          NonProfesionalHiddenHtmlPrefix(output);
          // The prefix and suffix are written around the control's HTML in the same order on every
          // render.
          output.WriteLine(BuildManager());
          NonProfesionalHiddenHtmlSufix(output);
        }
      }
    }

    /// <summary>
    /// Build the references to the JS files, the commonscript, the control script and the div control
    /// </summary>
    /// <returns>The html of the container div</returns>
    private string BuildManager()
    {
      // The two script registrations run before the div is returned, and the control script uses
      // the addEvent helper from the common script on first loads.
      EnsureGoogleKey();

      CreateCommonJavascript();
      CreateControlJavascript();
      return CreateDiv();
    }

    /// <summary>
    /// Common javascript for all GMaps
    /// </summary>
    private void CreateCommonJavascript()
    {
      // The fixed registration key means the addEvent helper and the unload hook are registered
      // once per page even with several panoramas.
      var gmaps = ClientScriptProxy.Current;

      var sb = new StringBuilder();
      sb.Append(@"                
                    function addEvent(el, ev, fn) 
                    {
                        if (el.addEventListener) 
                            el.addEventListener(ev, fn, false);
                        else if (el.attachEvent) 
                            el.attachEvent('on' + ev, fn);
                        else 
                            el['on' + ev] = fn;
                    } 
                    addEvent(window,'unload',GUnload,false);
                ");

      gmaps.RegisterStartupScript(Page, Page.GetType(), "GStreetview_CreateCommonJavascript", GMapHelper.Minimize(sb.ToString(), true), true);
    }

    /// <summary>
    /// Creates the Javascript code we need to load and order the map
    /// </summary>
    private void CreateControlJavascript()
    {
      string core = BuildJavascriptCore();
      string javascriptinitialization;
      // On a postback the script waits 200 ms and then calls the load function.
      if (Page.IsPostBack)
      {
        javascriptinitialization = string.Format("setTimeout('{0}', 200);", getGMapLoadFunctionName());
      }
      else
      {
        // A first request binds the load function to the window load event through addEvent
        // instead of calling it right away.
        javascriptinitialization = GMapHelper.Minimize(JavascriptInitialization(), true);
      }

      string finalResult = (core + javascriptinitialization);

      var gmaps = ClientScriptProxy.Current;
      // Keyed by GMap_Id, so each panorama registers its own script and a repeated registration
      // for the same id is skipped.
      gmaps.RegisterStartupScript(Page, Page.GetType(), GMap_Id, finalResult, true);
    }
    
    private string JavascriptInitialization()
    {
      string result = string.Format(@"
                addEvent(window,'load',load_{0}, false);
                    ", GMap_Id);

      return result;
    }

    private string CreateDiv()
    {
      var sb = new StringBuilder();

      // The outer div takes the KeyStart id and the inner div takes GMap_Id, the id the load
      // script looks up; both get the control's width and height.
      sb.AppendFormat("<div id=\"{0}\" style=\"width:{1}; height:{2};\">", KeyStart, Width, Height);

      sb.AppendFormat("<div id=\"{0}\" style=\"width:{1}; height:{2};font-size: 12px; font-family: Arial; background-color: #dcdcdc;\">", GMap_Id, Width, Height);
      sb.Append("</div>");

      sb.Append("</div>");

      return sb.ToString();
    }


    private string BuildJavascriptCore()
    {
      var sb = new StringBuilder();
      sb.AppendFormat("var {0};", GMap_Id); //this variable will keep the Javascript object

      sb.AppendFormat("function {0}", getGMapLoadFunctionName()); //Load function
      sb.Append("{if (GBrowserIsCompatible()){");

      // The load function returns early when the inner div is not on the page, so no panorama is
      // created.
      sb.AppendFormat("var mapDOM = document.getElementById('{0}'); if (!mapDOM) return;", GMap_Id);

      // The panorama is stored in the global variable declared above, named after GMap_Id, so
      // other script can reach it.
      sb.AppendFormat("{0} = new GStreetviewPanorama(mapDOM);", GMap_Id); //Create the panorama

      sb.Append(BuildJavascript());

      sb.Append("}}");

      return sb.ToString();
    }

    private string BuildJavascript()
    {
      var sb = new StringBuilder();

      // The options' string form is placed right after the method name, so it must supply the
      // whole argument list including the parentheses.
      sb.AppendFormat("{0}.setLocationAndPOV{1};", GMap_Id, StreetviewPanoramaOptions);

      // Each listener contributes its own script text, in the order the listeners were added.
      foreach (var listener in StreetviewListeners)
      {
        sb.Append(listener);
      }
      return sb.ToString();
    }
    #region Add
    public void Add(GStreetviewListener listener)
    {
      AddListener(listener);
    }
    #endregion

    #region AddListener

    /// <summary>
    /// Add a listener to this panorama
    /// </summary>
    /// <param name="listener">The listener to add</param>
    public void AddListener(GStreetviewListener listener)
    {
      // Assigning a new list stores it in ViewState, so the getter on the next line returns that
      // stored instance and the Add lands in ViewState rather than in a throwaway list.
      if (StreetviewListeners.Count == 0)
      {
        StreetviewListeners = new List<GStreetviewListener>();
      }

      StreetviewListeners.Add(listener);
    }

    #endregion

    #region reset

    /// <summary>
    /// Remove all entities
    /// </summary>
    public void reset()
    {
      resetListeners();
    }

    /// <summary>
    /// Used to reset an item
    /// </summary>
    /// <param name="myKey">The key of the item to reset</param>
    protected void reset(string myKey)
    {
      ViewState.Remove(myKey);
    }

    /// <summary>
    /// Reset Listeners
    /// </summary>
    public void resetListeners()
    {
      // The key is removed right after the assignment, so afterwards the getter builds a fresh
      // empty list on each read.
      StreetviewListeners = new List<GStreetviewListener>();
      reset(StreetviewListenersViewstateKey);
    }
    #endregion
  }
}
