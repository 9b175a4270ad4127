// Stand-in for the in-house framework's kairo.unity.form.FormBase.
using kairo.unity.ui;

namespace kairo.unity.form
{
	/// <summary>A form (screen or window) on the FormManager's stack.</summary>
	public class FormBase
	{
		private readonly int formId_;
		/// <summary>This form's soft-key captions, or null while it has set none.</summary>
		internal string softL_;
		internal string softR_;

		public FormBase()
		{
		}

		public FormBase(int id)
		{
			formId_ = id;
		}

		public int GetId()
		{
			return formId_;
		}

		/// <summary>Called by FormManager.Push once the form is on top.</summary>
		public virtual bool Init() { return true; }

		/// <summary>Called once a frame while the form is on top.</summary>
		public virtual bool Update() { return true; }

		/// <summary>Called once a frame for every form, bottom to top.</summary>
		public virtual void Draw(Graphics g) { }

		/// <summary>Pushes a form on top of the stack.</summary>
		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(this, form);
		}

		/// <summary>Removes this form from the stack, whether or not it is on top.</summary>
		public bool Pop()
		{
			return FormManager.GetInstance().Remove(this);
		}

		/// <summary>Sets this form's soft-key captions; they show while it is on top.</summary>
		public void SetSoftLabel(string l, string r)
		{
			softL_ = l ?? "";
			softR_ = r ?? "";
			FormManager fm = FormManager.GetInstance();
			if (fm.GetTopForm() == this || !fm.Contains(this))
			{
				Canvas.GetInstance().SetSoftLabel(softL_, softR_);
			}
		}
	}
}
