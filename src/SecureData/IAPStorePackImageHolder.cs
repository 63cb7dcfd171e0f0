/*
 * Pairs a pack name with a Texture and lets the owner release that texture through Unity's
 * Object.Destroy.
 */
using UnityEngine;
namespace SecureData
{
	public class IAPStorePackImageHolder
	{

		private string m_packName;
		private Texture m_packImage;

		public IAPStorePackImageHolder ()
		{
		}

		public Texture PackImage {
			get { return m_packImage; }
			set { m_packImage = value; }
		}

		public string PackName {
			get { return m_packName; }
			set { m_packName = value; }
		}

		public void DistroyImage ()
		{
			Object.Destroy (m_packImage);
		}

	}

}
