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
      fe.ShowDialog();
      // Reports a change whatever the dialog result.
      return true;
    }
  }
}
