/*
 * Tree node for a camera, labelled with the camera's current IP address.
 */
using System.Windows.Forms;


namespace Cognex.GigE
{
	public class CogCameraNode : CogIPNode
	{
		public CogCameraNode( CogGigECamera camera, int imageIndex, int selectedImageIndex )
			:base(camera.Address.ToString(), camera ,imageIndex,selectedImageIndex)
		{
		}
	}
}
