// column of the LanguageManager tables
public enum LanguageType
{
	Korean,
	English
}

// row of LanguageManager.globalNotice
public enum GlobalMessageType
{
	NotEnoughJewel,
	NotEnoughHp,
	AlreadyMaxLevel,
	NeedPlanet,
	AdNotFinished,
	AdFailed,
	NeedStorage
}

// index of CryingUISystem.mainMenus
public enum MainMenuType
{
	Tear,
	Heart,
	Fairy,
	Upgrade,
	Shop
}

public enum ViewType
{
	Walking,
	Heart,
	Evolution
}

public enum BottomUIType
{
	SpinTear
}
