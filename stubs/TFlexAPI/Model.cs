// Stand-in of the host CAD program's API: documents, their objects, cameras and selection.
// Objects created inside BeginChanges land in the document when EndChanges(true) closes the edit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model
{
	public class Document
	{
		private readonly List<ModelObject> objects = new List<ModelObject>();
		private List<ModelObject> pending;
		public readonly List<Plugin> Plugins = new List<Plugin>();

		internal IntPtr Handle;

		public Cameras Cameras => new Cameras(objects.OfType<Model3D.PerspectiveCamera>().ToList());
		public Selection Selection { get; } = new Selection();

		public void BeginChanges(string name)
		{
			pending = new List<ModelObject>();
		}

		public void EndChanges(bool commit)
		{
			if (commit)
			{
				objects.AddRange(pending);
			}
			pending = null;
		}

		public void AttachPlugin(Plugin plugin)
		{
			Plugins.Add(plugin);
		}

		internal void Add(ModelObject obj)
		{
			(pending ?? objects).Add(obj);
		}
	}

	public class Cameras : IEnumerable
	{
		private readonly List<Model3D.PerspectiveCamera> cameras;

		internal Cameras(List<Model3D.PerspectiveCamera> cameras)
		{
			this.cameras = cameras;
		}

		public uint Count => (uint)cameras.Count;

		public IEnumerator GetEnumerator() => cameras.GetEnumerator();
	}

	public class Selection
	{
		public readonly List<ModelObject> Objects = new List<ModelObject>();

		public void DeselectAll()
		{
			Objects.Clear();
		}

		public void Select(ModelObject obj)
		{
			Objects.Add(obj);
		}
	}

	public class ModelObject
	{
		public ModelObject(Document document)
		{
			document.Add(this);
		}

		public string Name { get; set; }
		public string DisplayName => Name;

		// Nothing in the stand-in depends on other objects, so there is nothing to recompute.
		public void Regenerate(bool full) { }
	}

	public class Parameter
	{
		public Parameter(double value)
		{
			Value = value;
		}

		public double Value { get; }
	}
}

namespace TFlex.Model.Model3D
{
	public class PerspectiveCamera : ModelObject
	{
		public PerspectiveCamera(Document document) : base(document) { }

		public Transformations Transformations { get; } = new Transformations();
	}

	public enum TransformationCoordinate
	{
		X,
		Y,
		Z
	}

	public class Transformations
	{
		public readonly List<TransformationGroup> Groups = new List<TransformationGroup>();

		public TransformationGroup AddBaseTransfGroup()
		{
			var group = new TransformationGroup();
			Groups.Add(group);
			return group;
		}
	}

	public class TransformationGroup
	{
		// Rotations in the order they apply.
		public readonly List<KeyValuePair<TransformationCoordinate, double>> Rotations = new List<KeyValuePair<TransformationCoordinate, double>>();

		public void AddRotateTransf(TransformationCoordinate axis, Parameter angle)
		{
			Rotations.Add(new KeyValuePair<TransformationCoordinate, double>(axis, angle.Value));
		}
	}
}
