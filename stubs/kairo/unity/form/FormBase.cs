// Stand-in for the in-house framework's kairo.unity.form.FormBase.
using kairo.unity.ui;

namespace kairo.unity.form
{
	public class FormBase
	{
		public virtual bool Init() { return true; }
		public virtual bool Update() { return true; }
		public virtual void Draw(Graphics g) { }
	}
}
