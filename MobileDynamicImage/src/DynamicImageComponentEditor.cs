using System.ComponentModel;
using System.ComponentModel.Design;

namespace MobileDynamicImage
{
	/// <summary>
	/// Opens the same editor dialog as the designer verb.
	/// </summary>
	public class DynamicImageComponentEditor: ComponentEditor 
 {
    


    public override bool EditComponent(System.ComponentModel.ITypeDescriptorContext context,
      object component) 
    {
      DynamicImage c = (DynamicImage)component;
      DynamicImageEditor fe = new DynamicImageEditor(c);
      // Reports a change only when the dialog was closed with OK.
      return fe.ShowDialog() == System.Windows.Forms.DialogResult.OK;
    }
  }
}
