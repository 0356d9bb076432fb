using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace MobileDynamicImage.Example
{
	/// <summary>
	/// Does Visual Studio's part for a DynamicImage whose source is given on the command line: sites it, initialises
	/// its designer, prints the design-time HTML, runs the designer's verb and then the component editor, printing the
	/// control's settings after each dialog closes.
	/// </summary>
	public class DesignerExample
	{
		[STAThread]
		public static void Main(string[] args)
		{
			DynamicImage image = new DynamicImage();
			image.DynamicImageSource = args.Length > 0 ? args[0] : String.Empty;
			image.Site = new DesignSite(image);
			DynamicImageDesigner designer = new DynamicImageDesigner();
			designer.Initialize(image);
			Console.WriteLine(designer.GetDesignTimeHtml());

			designer.Verbs[0].Invoke();
			PrintSettings(image);
			Console.WriteLine("EditComponent: " + new DynamicImageComponentEditor().EditComponent(null, image));
			PrintSettings(image);
			Console.WriteLine(designer.GetDesignTimeHtml());
			designer.Dispose();
		}

		static void PrintSettings(DynamicImage image)
		{
			Console.WriteLine("DynamicImageSource={0} AutoSizeImage={1} ScalePercent={2} ScaleBasedOn={3} MaintainAspectRatio={4} ImageDitherMethod={5} ImageBrightness={6}",
				image.DynamicImageSource, image.AutoSizeImage, image.ScalePercent, image.ScaleBasedOn,
				image.MaintainAspectRatio, image.ImageDitherMethod, image.ImageBrightness);
		}
	}

	/// <summary>
	/// The design host's site for one control, with a component-change service that prints and keeps the
	/// notifications it gets.
	/// </summary>
	public class DesignSite : ISite, IComponentChangeService
	{
		public readonly List<string> Notifications = new List<string>();
		private readonly IComponent component;

		public DesignSite(IComponent component)
		{
			this.component = component;
		}

		public IComponent Component { get { return component; } }
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return true; } }
		public string Name { get; set; }

		public object GetService(Type serviceType)
		{
			return serviceType == typeof(IComponentChangeService) ? this : null;
		}

		public void OnComponentChanging(object component, MemberDescriptor member)
		{
			Notify("changing");
		}

		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			Notify("changed");
		}

		void Notify(string change)
		{
			Notifications.Add(change);
			Console.WriteLine("component " + change);
		}

		public event ComponentEventHandler ComponentAdded { add { } remove { } }
		public event ComponentEventHandler ComponentAdding { add { } remove { } }
		public event ComponentChangedEventHandler ComponentChanged { add { } remove { } }
		public event ComponentChangingEventHandler ComponentChanging { add { } remove { } }
		public event ComponentEventHandler ComponentRemoved { add { } remove { } }
		public event ComponentEventHandler ComponentRemoving { add { } remove { } }
		public event ComponentRenameEventHandler ComponentRename { add { } remove { } }
	}
}
