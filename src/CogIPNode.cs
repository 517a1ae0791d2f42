/*
 * Tree node that keeps the object it shows: a host adapter, or a camera through CogCameraNode.
 */
using System.Windows.Forms;

namespace Cognex.GigE
{
	public class CogIPNode : TreeNode
	{
		private object mCommon;

		public CogIPNode( string text, object common, int imageIndex, int selectedImageIndex )
			: base( text, imageIndex, selectedImageIndex )
		{
			mCommon = common;
		}

		public object Common
		{
			get { return mCommon; }
		}
	}
}
