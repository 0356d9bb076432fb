using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.IO;
using System.Web.Mobile;
using System.Drawing;

namespace MobileDynamicImage
{
 
  public class DynamicImageDesigner: System.Web.UI.Design.ControlDesigner {
    private string _path;
    private DynamicImage _control ;
    private Size _targetsize;
    /// <summary>
    /// False until the first preview is written; after that, each preview first removes the old
    /// file and picks a fresh name.
    /// </summary>
    private bool _refresh;

    /// <summary>
    /// Takes the control from the host and names the first preview file; previews are sized for a
    /// 240 by 320 handheld screen.
    /// </summary>
    public override void Initialize(IComponent component)
    {
      base.Initialize(component);
      _control = (DynamicImage)component;
      _targetsize = new Size(240, 320);
      GenerateFileName();
    }
 
    public override DesignerVerbCollection Verbs 
    {
      get 
      {
        DesignerVerb[] verbs = new DesignerVerb[]  
        {
          new DesignerVerb("Property Builder and Preview", new EventHandler (this.OnPropertyBuilderVerb)),
        };
 
        return new DesignerVerbCollection(verbs);
      }
    }
 
    private void OnPropertyBuilderVerb(object sender, EventArgs e) 
    {
      DynamicImageEditor fe = new DynamicImageEditor(_control);
      fe.ShowDialog();
      // The change is reported whatever the dialog returned.
      OnInternalChange();
    }
 
    protected virtual void OnInternalChange() 
    {
      System.ComponentModel.ISite s = _control.Site;
      if (s != null)
      {
        IComponentChangeService srv = (IComponentChangeService)s.GetService(typeof(IComponentChangeService));
        if (srv != null)
        {
          try
          {
            srv.OnComponentChanging(_control, null);
          }
          catch(CheckoutException  ckEx) 
          {
            // A canceled checkout ends the notification quietly, without OnComponentChanged; any
            // other checkout failure is rethrown.
            if (ckEx == CheckoutException.Canceled)
            {
              return;
            }
            
            throw;
          }
          srv.OnComponentChanged(_control, null, null, null);
        }
      }
    }

    public override string GetDesignTimeHtml()
    {
      string strReturn;
      // With no source set, an empty img tag is returned and no file is written.
      if (_control.DynamicImageSource.Equals(string.Empty))
        return "<div><img src=''></div>";

      try
      {
        CreateTempImage();
        strReturn = "<div><img src=\"file:///" + _path + "\" alt=\"Image Not Found\"></div>";
      }

      catch
      {
        // Any failure in loading, scaling, converting or saving shows this text instead of an
        // image.
        strReturn = "Unable to Render Dynamic Image";
      }
      return strReturn;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        DeleteTempImage();

      base.Dispose (disposing);
    }

    private void DeleteTempImage()
    {
      if (System.IO.File.Exists(_path))
        System.IO.File.Delete(_path);
    }

    private void CreateTempImage()
    {
      if (_refresh)
      {
        DeleteTempImage();
        GenerateFileName();
      }

      System.Drawing.Image image = DynamicImageConverter.LoadImage(_control.DynamicImageSource);
      Size newsize = DynamicImageConverter.CalculateImageDimensions(image.Size, 
        _targetsize, 
        _control.ScaleBasedOn, 
        _control.ScalePercent, 
        _control.MaintainAspectRatio);
      // The loaded image is kept so it can be disposed once the converted copy exists.
      System.Drawing.Image source = image;
      // The preview always passes true for a colour device, whatever device later views the page.
      image = DynamicImageConverter.GenerateImage(image, 
        newsize, 
        true,
        _control.ImageDitherMethod,
        _control.ImageBrightness);
      source.Dispose();

      image.Save(_path, System.Drawing.Imaging.ImageFormat.Bmp);
      image.Dispose();
      _refresh = true;
    }

    private void GenerateFileName()
    {
      _path = Path.GetTempPath() + System.Guid.NewGuid().ToString() + ".bmp";
    }

  }
}
