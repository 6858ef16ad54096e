/*
 * Contract to restart the process and to report whether an experiment is open.
 */
namespace CommonDefinition
{
  public interface IRestart
  {
    void RestartProcess();
    bool HasExperimentOpened();
  }
}
