// Stand-in for the in-house framework's build configuration (kairo.common.cfg.Config): the trial edition's release build.
namespace kairo.common.cfg
{
	public class Config
	{
	}
}
