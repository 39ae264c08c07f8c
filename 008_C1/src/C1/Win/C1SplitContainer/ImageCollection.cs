using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
	/// <summary>
	/// The ImageCollection class is used to store a collection of <see cref="ImageEntry"/> objects.
	/// </summary>
	[Editor("C1.Win.C1SplitContainer.Design.ImageCollectionEditor, C1.Win.C1SplitContainer.4.Design, Version=4.0.20123.40", typeof(UITypeEditor))]
	public class ImageCollection : CollectionBase
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string IMAGE_FILTER = "All Image Files|*.bmp;*.png;*.gif;*.jpg;*.dib;*.ico;*.cur;*.wmf;*.emf|Bitmaps (*.bmp;*.dib)|*.bmp;*.dib|Icons & Cursors (*.ico;*.cur)|*.ico;*.cur|Web Images (*.gif;*.jpg;*.png)|*.gif;*.jpg;*.png|Metafiles (*.wmf;*.emf)|*.wmf;*.emf|All Files (*.*)|*.*";
		private Component owner;

		/// <summary>
		/// Occurs when list items are added, removed, or changed.
		/// </summary>
		[C1.Util.Localization.LocalizedDescription("Occurs when list items are added, removed, or changed.")]
		public event ListChangedEventHandler ListChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageCollection"/>.
		/// </summary>
		public ImageCollection(Component owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Adds an <see cref="ImageEntry"/> to the end of the collection.
		/// </summary>
		/// <param name="entry">The <see cref="ImageEntry"/> to be added to the end of the collection.</param>
		/// <returns>The zero-base index of the newly added <see cref="ImageEntry"/>.</returns>
		public int Add(ImageEntry entry)
		{
			return List.Add(entry);
		}

		/// <summary>
		/// Adds an <see cref="ImageEntry"/> with the specified values to the end of the collection.
		/// </summary>
		/// <param name="key">The key of the <see cref="ImageEntry"/> to add.</param>
		/// <param name="image">The <see cref="Image"/> of the <see cref="ImageEntry"/> to add.</param>
		/// <returns>The zero-base index of the newly added <see cref="ImageEntry"/>.</returns>
		public int Add(string key, Image image)
		{
			return Add(new ImageEntry(key, image));
		}

		/// <summary>
		/// Adds the specified <see cref="ImageList "/> to the collection.
		/// </summary>
		/// <param name="list">The <see cref="ImageList"/> to be added to the collection.</param>
		public void Add(ImageList list)
		{
			// Each image is added separately, so ListChanged is raised once per image.
			for (int i = 0; i < list.Images.Count; i++)
			{
				Add(list.Images.Keys[i], list.Images[i]);
			}
		}

		/// <summary>
		/// Inserts the specified <see cref="ImageEntry"/> into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index position where to insert the <see cref="ImageEntry"/>.</param>
		/// <param name="entry">The <see cref="ImageEntry"/> to insert into the collection.</param>
		public void Insert(int index, ImageEntry entry)
		{
			List.Insert(index, entry);
		}

		/// <summary>
		/// Removes the specified <see cref="ImageEntry"/> from the collection.
		/// </summary>
		/// <param name="entry">The <see cref="ImageEntry"/> to remove from the collection.</param>
		public void Remove(ImageEntry entry)
		{
			List.Remove(entry);
		}

		/// <summary>
		/// Gets or sets the entry at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index position of <see cref="ImageEntry "/> to get or set.</param>
		/// <returns>The <see cref="ImageEntry"/> at the specified index position.</returns>
		public ImageEntry this[int index]
		{
			get { return (ImageEntry)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Returns the index of the specified entry in the collection.
		/// </summary>
		/// <param name="entry">The <see cref="ImageEntry"/> to locate in the collection</param>
		/// <returns>The zero-based index value of the specified ImageEntry.</returns>
		public int IndexOf(ImageEntry entry)
		{
			return List.IndexOf(entry);
		}

		/// <summary>
		/// Indicates whether specified <see cref="ImageEntry"/> is in the collection.
		/// </summary>
		/// <param name="entry">The <see cref="ImageEntry"/> to locate in the collection.</param>
		/// <returns>True if <see cref="ImageEntry"/> is in this collection.Otherwise, false.</returns>
		public bool Contains(ImageEntry entry)
		{
			return List.Contains(entry);
		}

		/// <summary>
		/// Gets the image entry with the specified key.
		/// </summary>
		public ImageEntry this[string key]
		{
			get
			{
				int index = IndexOf(key);
				if (index >= 0)
				{
					return (ImageEntry)List[index];
				}
				return null;
			}
		}

		/// <summary>
		/// Determines whether the collection contains an image entry with the specified key.
		/// </summary>
		public bool Contains(string key)
		{
			return IndexOf(key) > -1;
		}

		/// <summary>
		/// Returns the index of the entry that has the specified key.
		/// </summary>
		public int IndexOf(string key)
		{
			// Keys are compared case-insensitively. If keys are repeated, the first match wins.
			for (int index = 0; index < this.List.Count; index++)
			{
				if (String.Compare(this[index].Key, key, true) == 0)
				{
					return index;
				}
			}
			return -1;
		}

		internal IDictionary ToDictionary()
		{
			// Entries with a null Image are left out. For keys that differ only in case, the later
			// entry overwrites the earlier one. A null key throws, because Hashtable does not
			// accept null keys.
			Hashtable table = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
			foreach (ImageEntry entry in this)
			{
				if (entry.Image != null)
				{
					table[entry.Key] = entry.Image;
				}
			}
			return table;
		}

		/// <summary>
		/// Raises the <see cref="ImageCollection.ListChanged"/> event.
		/// </summary>
		protected virtual void OnListChanged(ListChangedEventArgs e)
		{
			if (this.ListChanged != null)
			{
				this.ListChanged(this, e);
			}
		}

		/// <summary>
		/// Called after the Clear operation has completed. If a derived class overrides this method, make sure to call this implementation.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Called after the Insert operation has completed. If a derived class overrides this method, make sure to call this implementation.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		/// <summary>
		/// Called after the RemoveAt operation has completed.If a derived class overrides this method, make sure to call this implementation.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		/// <summary>
		/// Called after the Set operation has completed.If a derived class overrides this method, make sure to call this implementation.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
		}
	}

	/// <summary>
	/// The ImageEntry object represents an image stored in an <see cref="ImageCollection"/> under a key.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ImageEntryTypeConverter))]
	public class ImageEntry : ICloneable, ISerializable
	{
		private Image image;
		private String key;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageEntry"/> class.
		/// </summary>
		public ImageEntry(String key, Image image)
		{
			this.key = key;
			this.image = image;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageEntry"/> class.
		/// </summary>
		public ImageEntry() : this(String.Empty, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageEntry"/> class.
		/// </summary>
		protected ImageEntry(SerializationInfo info, StreamingContext context)
		{
			// Names that are not recognized are ignored. A missing name leaves its field null.
			foreach (SerializationEntry serializationEntry in info)
			{
				if (serializationEntry.Name != null)
				{
					if (serializationEntry.Name == "Key")
					{
						this.key = (String)serializationEntry.Value;
						continue;
					}
					if (serializationEntry.Name != "Image")
					{
						continue;
					}
					this.image = (Image)serializationEntry.Value;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Key", this.key);
			info.AddValue("Image", this.image);
		}

		object ICloneable.Clone()
		{
			// A shallow copy that shares the same Image instance.
			return new ImageEntry(this.key, this.image);
		}

		/// <summary>
		/// Gets or sets the key of this <see cref="ImageEntry "/>.
		/// </summary>		
		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Image"/> of <see cref="ImageEntry"/>.
		/// </summary>		
		public Image Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		/// <summary>
		/// Returns a array of new <see cref="ImageEntry "/> entries.
		/// </summary>
		/// <param name="multiSelect">Value of <see cref="bool"/> type.</param>
		/// <returns>Returns a array of new <see cref="ImageEntry "/> entries.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ArrayList NewEntries(bool multiSelect)
		{
			ArrayList entries = new ArrayList();
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = C1.Util.Localization.C1Localizer.GetString("All Image Files|*.bmp;*.png;*.gif;*.jpg;*.dib;*.ico;*.cur;*.wmf;*.emf|Bitmaps (*.bmp;*.dib)|*.bmp;*.dib|Icons & Cursors (*.ico;*.cur)|*.ico;*.cur|Web Images (*.gif;*.jpg;*.png)|*.gif;*.jpg;*.png|Metafiles (*.wmf;*.emf)|*.wmf;*.emf|All Files (*.*)|*.*");
				dialog.FileName = "*.bmp;*.dib;*.ico;*.cur;*.gif;*.jpg;*.wmf;*.emf;*.png";
				dialog.Multiselect = multiSelect;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Files that fail to load are skipped silently. The key is the file name
					// without its directory.
					foreach (string fileName in dialog.FileNames)
					{
						try
						{
							// Image.FromFile keeps the file locked for as long as the image
							// exists.
							Image image = Image.FromFile(fileName);
							entries.Add(new ImageEntry
							{
								Key = Path.GetFileName(fileName),
								Image = image
							});
						}
						catch
						{
						}
					}
				}
			}
			return entries;
		}

		/// <summary>
		/// Returns a new <see cref="ImageEntry "/> entry.
		/// </summary>
		/// <returns>Returns a new <see cref="ImageEntry "/> entry.</returns>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ImageEntry NewEntry()
		{
			ArrayList entries = NewEntries(false);
			if (entries.Count == 0)
			{
				return null;
			}
			return (ImageEntry)entries[0];
		}
	}

	/// <summary>
	/// A type converter for the ImageEntry.
	/// </summary>
	public class ImageEntryTypeConverter : TypeConverter
	{
		/// <summary>
		/// Indicates whether this converter can convert an object to the given destination type using the context.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			// An InstanceDescriptor lets the designer serialize an entry as a call to the (string,
			// Image) constructor.
			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				Type typeFromHandle = typeof(ImageEntry);
				ConstructorInfo constructorInfo;
				Type[] array2 = new Type[] { typeof(string), typeof(Image) };
				constructorInfo = typeFromHandle.GetConstructor(array2);
				ConstructorInfo member = constructorInfo;
				object[] array = new object[] { ((ImageEntry)value).Key, ((ImageEntry)value).Image };
				return new InstanceDescriptor(member, array);
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
