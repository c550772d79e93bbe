using UI.Templates;
using Utils.UI;

/// <summary>
/// Base of the screens listing race stages as RaceChainTemplates.
/// </summary>
public class BaseChainContext : BaseContext
{
	public RaceChainTemplate raceChainTemplate;

	protected TemplatePool<RaceChainTemplate> m_raceChainTemplates;

	void Awake()
	{
		m_raceChainTemplates = new TemplatePool<RaceChainTemplate>(raceChainTemplate);
	}

	protected RaceChainTemplate GetNextTemplate()
	{
		return m_raceChainTemplates.Get();
	}
}
