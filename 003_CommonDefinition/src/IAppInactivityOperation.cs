/*
 * Single-method contract that receives a Windows Forms owner form to refresh location and size.
 */
using System.Windows.Forms;

namespace CommonDefinition
{
  public interface IAppInactivityOperation
  {
    void RefreshLocationAndSize(Form owner);
  }
}
