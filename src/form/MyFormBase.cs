namespace form
{
	public class MyFormBase : kairo.unity.form.FormBase
	{
		public MyFormBase(int id) { }
	}
}
