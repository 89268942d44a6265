/*
 * Holds fixed Korean and English text tables and switches the labels of assigned UI Text
 * components between the two languages. Awake publishes the component through the static instance
 * field. Init then either picks a language on the first run from the device's system language and
 * clears a PlayerPrefs flag so that choice is made only once, or on later runs applies the stored
 * PlayerData.Language through SetLanguage. SetLanguage writes label strings into the main menu, OK
 * button, exit and VAT texts, then asks CryingUISystem to refresh the main menu. The static tables
 * are read-only and shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and overwritten by each later Awake, so it stays null until one component has
    /// awakened.
    /// </summary>
    public static LanguageManager instance;

    /// <summary>
    /// Each row is one message: column 0 holds the Korean text and column 1 the English text, and
    /// embedded \n characters split the text into lines.
    /// </summary>
    public static readonly string[,] popUpText = new string [,] {
        {"보석 50개를 선물로 받고\n지금부터 눈키2를\n시작해 보세요ㅠㅠ", "Start Noonkey 2\nwith 50 free gems"},
        {"행복정원이\n확장되었습니다", "The happiness garden\nhas been expanded"},
    };

    /// <summary>
    /// Same two-column layout; the trailing markers give row indices, so rows 0 to 9 hold ten names
    /// and inserting a row shifts every later index.
    /// </summary>
    public static readonly string[,] fairyName = new string[,] {
        {"장미의 요정", "Rose Fairy"},                      //0
        {"튤립의 요정", "Tulip Fairy"},
        {"수선화의 요정", "Daffodil Fairy"},
        {"샤프란의 요정", "Saffron Fairy"},
        {"아도니스의 요정", "Adonis Fairy"},
        {"양귀비의 요정", "Poppy Fairy"},
        {"카라의 요정", "Callar Fairy"},
        {"백일홍의 요정", "Zinnia Fairy"},
        {"아몬드의 요정", "Almond Fairy"},
        {"매화의 요정", "Plum Fairy"},                      //9
    };

    /// <summary>
    /// Row 0 is a "none" entry, so real hearts start at index 1, giving 30 rows from 0 to 29.
    /// </summary>
    public static readonly string[,] heartName = new string[,] {
        {"없음", "None"},                         //0
        {"수선화 하트", "Daffodil Heart"},        //1
        {"민들레 하트", "Dandelion Heart"},        //2
        {"마거리트 하트", "Marguerite Heart"},      //3
        {"칼라 하트", "Callar Heart"},            //4
        {"물망초 하트", "Myosotis Heart"},        //5
        {"벚꽃 하트", "Cherry Blossom Heart"},   //6
        {"튤립 하트", "Tulip Heart"},             //7
        {"루피너스 하트", "Lupinus Heart"},       //8
        {"초롱꽃 하트", "Bellflower Heart"},      //9
        {"장미 하트", "Rose Heart"},              //10
        {"백일홍 하트", "Zinnia Heart"},          //11
        {"해바라기 하트", "Sunflower Heart"},     //12
        {"태양 하트", "Sun Heart"},               //13
        {"별 하트", "Star Heart"},                //14
        {"달 하트", "Moon Heart"},                //15
        {"눈꽃 하트", "Snowflake Heart"},         //16
        {"무지개 하트", "Rainbow Heart"},         //17
        {"가넷 하트", "Garnet Heart"},            //18
        {"자수정 하트", "Amethyst Heart"},        //19 
        {"아쿠아마린 하트", "Aquamarine Heart"},
        {"사파이어 하트", "Aspphire Heart"},
        {"에메랄드 하트", "Emerald Heart"},       //22
        {"페리도트 하트", "Peridot Heart"},
        {"루비 하트", "Ruby Heart"},
        {"토파즈 하트", "Topaz Heart"},
        {"다이아몬드 하트", "Diamond Heart"},
        {"오팔 하트", "Opal Heart"},              //27
        {"진주 하트", "Pearl Heart"},
        {"터키석 하트", "Turquoise Heart"},       //29
    };

    /// <summary>
    /// Rows alternate between the two characters for each level, so level n sits at rows 2(n-1) and
    /// 2(n-1)+1; Lv.3, for example, is at rows 4 and 5.
    /// </summary>
    public static readonly string[,] skinNames = new string[,] {
        {"눈나 Lv.1", "Noona Lv.1"},               //0
        {"누니 Lv.1", "Nooney Lv.1"},              //1
        {"눈나 Lv.2", "Noona Lv.2"},               //2
        {"누니 Lv.2", "Nooney Lv.2"},              //3
        {"눈나 Lv.3", "Noona Lv.3"},               //4
        {"누니 Lv.3", "Nooney Lv.3"},              //5
        {"눈나 Lv.4", "Noona Lv.4"},               //6
        {"누니 Lv.4", "Nooney Lv.4"},              //7
        {"눈나 Lv.5", "Noona Lv.5"},               //8
        {"누니 Lv.5", "Nooney Lv.5"},              //9
        {"눈나 Lv.6", "Noona Lv.6"},               //10
        {"누니 Lv.6", "Nooney Lv.6"},              //11
    };

    /// <summary>
    /// 51 messages, indices 0 to 50, with a marker comment every five rows to help find an index.
    /// </summary>
    public static readonly string[,] cheerMsg = new string[,] {
        {"울어도 괜찮아", "It’s OK to Cry"},                     //0
        {"걱정 말아요 그대", "Don’t worry,\nmy dear"},
        {"눈물 펑펑 흘리는 게임", "Crying game 'Noonkey'"},
        {"울고 싶어요", "I want to cry"},
        {"눈물은 치유력을 창조해요", "Tears create healing power"},
        {"슬퍼지면 어때\n울어버리면 되지", "It's OK to Cry,\nwhen you're sad"},
        {"맘껏 울어본 적 언제였나요?", "When was the last time\nyou cried?"},
        {"슬플때 안울면 병나요", "Don't fight the tears!"},
        {"눈물로 키우는 행복정원", "The happiness garden\ngrows with tears"},
        {"슬픈 당신을 위로해주는\n'눈키'", "Noonkey will comfort you"},         //9
        {"힘들어ㅠㅠ", "I'm sad"},
        {"미움보다\n용서해야 행복해요", "It is happier to forgive\nthan to hate"},
        {"비움이 있어야\n채움이 있어요", "We need healing"},
        {"여주인공의 이름은 '눈나'", "The female character’s name is\nNoona"},
        {"남주인공의 이름은 '누니'", "The male character’s name is\nNooney"},       //14
        {"탭이 힘들면\n요정과 하트를 강화시키세요", "If it’s hard to tap,\nstrengthen the fairy"},
        {"최선을 다했다면\n그걸로 충분해", "Just do your best,\nthat would be eonough"},
        {"다시 행복할 수 있을까?", "Can I be happy again?"},
        {"난 너의 친구가 되고 싶어", "I want to be your friend"},
        {"그립다 그대의 품", "I miss your embrace"},      //19
        {"힘들고 지칠땐\n눈키를 찾으세요", "Play your Noonkey\nwhen you’re sad"},
        {"눈물은 힐링의 씨앗", "Tears are seeds of healing"},
        {"언제나 너의 곁에 있을거야", "I will always be with you"},
        {"혼자라는 생각은 하지 마세요", "Don’t think that you’re alone"},
        {"우린 함께 행복할 수 있을까?", "Can we be happy together?"},       //24
        {"당신은\n사랑받기 위해 태어난 사람", "You were born to be loved"},
        {"용서는 사랑의 완성입니다", "Forgiveness completes love"},
        {"받는 것보다\n주는 것이 행복해요", "Giving is happier\nthan receiving"},
        {"많이 힘들었지?", "Rough day huh?"},
        {"많이 보고 싶어요", "I miss you so much"},       //29
        {"넘어져도 괜찮아", "It’s ok\neven if you fail"},
        {"어깨쭉펴!\n넌 소중한 사람이야", "You are precious"},
        {"넌 혼자가 아니야", "You are not alone"},
        {"불평을 멈추면\n행복이 찾아옵니다", "Happiness comes\nwhen we stop complaining"},   
        {"힘내! 잘하고 있어", "Cheer up!\nYou are doing great"},       //34
        {"할수 있다! 할수 있다!", "I can do it!\nI can do it!"},
        {"절대 포기하지 마세요", "Never give up"},
        {"한걸음이 꿈을 이룹니다", "One step makes\ndreams come true"},
        {"거의 다왔어\n조금만 힘내", "You're almost there"},
        {"힘들땐 쉬어가세요", "Let me cry"},                        //39
        {"시작이 반입니다", "The beginning is\nhalf of the whole"},
        {"난 꿈이 있어요", "I have a dream"},
        {"어둠이 깊을수록\n별은 밝게 빛나", "Stars can't shine\nwithout darkness"},
        {"넌 남들과 달라", "You're special"},
        {"이별은 또다른 만남의 시작", "No pain No gain"},          //44
        {"가끔은 울어도 괜찮아", "Sometimes it's OK to Cry"},
        {"꿈은 노력으로 이루어집니다", "Dreams come true\nwith effort"},
        {"넌 행복해질 수 있어", "You can be happy"},
        {"자신을 의심하지 마세요", "Don't doubt yourself"},
        {"가장 소중한건\n눈에 보이지 않아", "The most precious thing\nis invisible"},     //49
        {"눈물이 슬픔을 가져갈거야", "Experience the healing power\nof tears"},
    };

    /// <summary>
    /// Single-row table in the same Korean-then-English layout.
    /// </summary>
    public static readonly string[,] tipText = new string[,] {
        {"눈물레벨 500이 되면\n정원이 확장됩니다", "The garden expands\nwhen the tear Lv reaches 500"},
    };
    /// <summary>
    /// One row per short notice, Korean in column 0 and English in column 1.
    /// </summary>
    public static readonly string[,] globalNotice = new string[,]{
        {"보석이 부족합니다", "You need more gems"},
        {"치유력이 부족합니다", "You need more healing power"},
        {"이미 최대 레벨에 도달하였습니다", "level is already max"},
        {"하트가 한개 이상 필요합니다", "You need at least one Heart"},
        {"광고가 정상적으로 종료되지 않았습니다", "Video does not ended completely"},
        {"통신 연결 오류 또는 하루 시청횟수 초과", "Network error or ads per day exceeded"},
        {"강화 메뉴에서 '하트 최대치'를 늘려주세요", "Increase the 'Max number of Hearts'"},
    };



    /// <summary>
    /// Every non-null element is relabelled and null slots are skipped, so the array may contain
    /// unassigned entries.
    /// </summary>
    public Text[] btn_Ok;
    public Text txt_exit;
    public Text txt_VatExcluded;
    /// <summary>
    /// SetLanguage writes indices 0 to 2 of each of these five arrays, so each needs three assigned
    /// Text elements.
    /// </summary>
    public Text[] mainMenu_Tear = new Text[3];
    public Text[] mainMenu_Heart = new Text[3];
    public Text[] mainMenu_Fairy = new Text[3];
    public Text[] mainMenu_Upgrade = new Text[3];
    public Text[] mainMenu_Shop = new Text[3];

    /// <summary>
    /// Keeps other code from constructing the component with new.
    /// </summary>
    private LanguageManager()
    {
    }

    void Awake()
    {
        LanguageManager.instance = this;
    }

    public void Init()
    {
        // The key defaults to 1 when absent, so a fresh install takes the first-run branch; once
        // it is set to 0, the else branch runs on every later call.
        bool first = PlayerPrefs.GetInt("first", 1) == 1;
        if (first)
        {
            // Only a Korean system language selects Korean; every other system language falls back
            // to English.
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                PlayerData.Language = LanguageType.Korean;
                PlayerPrefs.SetInt("first", 0);
            }
            else
            {
                PlayerData.Language = LanguageType.English;
                PlayerPrefs.SetInt("first", 0);
            }
        }
        else
        {
            // The first-run branch above only sets the language and does not call SetLanguage;
            // this branch applies the stored language to the labels.
            SetLanguage(PlayerData.Language);
        }
    }

    public void SetLanguage(LanguageType lType)
    {
        // Only Korean and English are handled; any other value leaves every label unchanged but
        // still reaches the main menu refresh below.
        switch (lType)
        {
            case LanguageType.Korean:

                for (int i = 0; i < 3; i++)
                {
                    mainMenu_Tear[i].text = "눈물";
                    mainMenu_Heart[i].text = "하트";
                    mainMenu_Fairy[i].text = "요정";
                    mainMenu_Upgrade[i].text = "강화";
                    mainMenu_Shop[i].text = "상점";
                }

                for (int i = 0; i < btn_Ok.Length; i++)
                {
                    if (btn_Ok[i] != null)
                    {
                        btn_Ok[i].text = "확인";
                    }
                }

                // txt_exit and txt_VatExcluded are used without null checks, so both must be
                // assigned.
                txt_exit.text = "그만 울고\n잠시 쉴까요?";
                txt_VatExcluded.text = "부가세 별도";
                break;
            case LanguageType.English:

                for (int i = 0; i < 3; i++)
                {
                    mainMenu_Tear[i].text = "Tear";
                    mainMenu_Heart[i].text = "Heart";
                    mainMenu_Fairy[i].text = "Fairy";
                    mainMenu_Upgrade[i].text = "Upgrade";
                    mainMenu_Shop[i].text = "Shop";
                }

                for (int i = 0; i < btn_Ok.Length; i++)
                {
                    if (btn_Ok[i] != null)
                    {
                        btn_Ok[i].text = "Ok";
                    }
                }

                txt_exit.text = "Have you cried enough?";
                txt_VatExcluded.text = "VAT Excluded";
                break;
        }

        // Runs after the labels are written, whichever case matched, and needs
        // CryingUISystem.instance to be set.
        CryingUISystem.instance.RefreshMainMenu();
    }



}
