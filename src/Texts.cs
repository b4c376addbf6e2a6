/*
 * Holds the game's user-facing text, with each entry packing an English and a Russian version into
 * one string joined by a separator character. Get splits such a string at the separator and
 * returns one part. The index is either the one Translate.Language reports or one the caller
 * passes, and a single space comes back when the text is null or the index is past the last part.
 * Callers read a field or an array element and hand it to Get when the text is shown; nothing is
 * split ahead of time. In the shown entries English comes first and Russian second, and the
 * language index depends on that order.
 */
using UnityEngine;

/// <summary>
/// Static field initializers run once, when the class is first used. The fields are not readonly,
/// so any code can reassign them, and later Get calls split whatever value is stored at that
/// moment.
/// </summary>
public class Texts 
{
	/// <summary>
	/// The character that Get splits on. Being const, it cannot change at runtime, so packing and
	/// splitting always use the same character. No text may contain it: a semicolon inside either
	/// language adds a part and pushes the Russian text to a later index.
	/// </summary>
	public const char SEPARATOR = ';';
	
	/// <summary>
	/// Starts as a single space, the same value Get returns when it has nothing to give.
	/// </summary>
	public static string CURRENT = " ";
	
	/// <summary>
	/// Each field here is "English;Russian". Index 0 gives the English part and index 1 the Russian
	/// part, so INFINITE yields "Infinite" or "Эликсир".
	/// </summary>
	public static string INFINITE  = "Infinite" 	 + SEPARATOR + "Эликсир";
	public static string REQUIRED  = "Required Assets" + SEPARATOR + "Затраты";
	public static string WANTED    = "Collectible Item" + SEPARATOR + "Найти";
	public static string REWARDS   = "Rewards" 		 + SEPARATOR + "Вознаграждение";
	
	public static string PLAY       		= "Start" 	 + SEPARATOR + "Играть";
	/// <summary>
	/// EXP_1 ends in a space and EXP_2 starts with one, so text placed between the two Get results
	/// needs no padding. Each fragment must go through Get on its own. Joining the packed strings
	/// first, as "You need ;Осталось " + "12" + " EXP...;...", splits into three parts: "You need
	/// ", "Осталось 12 EXP to get to the next level" and " опыта до следующего уровня".
	/// </summary>
	public static string EXP_1       		= "You need " + SEPARATOR + "Осталось ";
	public static string EXP_2       		= " EXP to get to the next level" + SEPARATOR + " опыта до следующего уровня";

	/// <summary>
	/// Only the Russian title has an embedded line break. Split keeps characters such as \n, so the
	/// break reaches the caller only in that language.
	/// </summary>
	public static string LEVEL_UP_TITLE     = "Level Up" 		   + SEPARATOR + "Новый\nуровень";
	public static string LEVEL_UP_MESSAGE   = "You have unlocked a new level" 	   + SEPARATOR + "Открыт новый уровень";
	/// <summary>
	/// LEVEL_UP_OK and BONUS_OK share the English "Ok" but differ in Russian, so merging them would
	/// change the Russian output.
	/// </summary>
	public static string LEVEL_UP_OK        = "Ok" 		   + SEPARATOR + "Хорошо";

	public static string MARKET_TITLE       = "Store" 	   + SEPARATOR + "Лавка";
	/// <summary>
	/// The six help texts follow the same order as the first six STORE_NAME entries, from the
	/// healing elixir to the dynamite.
	/// </summary>
	public static string MARKET_HELP1       = "Healing Elixir\n+10 energy units" 	   + SEPARATOR + "Лечебный эликсир\n+10 энергии";
	public static string MARKET_HELP2       = "Magic Elixir +50 energy units" 	   + SEPARATOR + "Эликсир магии +50 энергии";
	public static string MARKET_HELP3       = "Elixir of Life\n+ unlimited energy units till the end of the day" 	   + SEPARATOR + "Эликсир жизни\nНеиссякаемая энергия до конца дня";
	public static string MARKET_HELP4       = "Little Fairy - shows one of the objects you need to find" 	   + SEPARATOR + "Маленькая фея - находит один спрятанный предмет";
	public static string MARKET_HELP5       = "Hypnotic Magnet - points toward the objects you are looking for" 	   + SEPARATOR + "Mагнит - показывает спрятанные предметы";
	public static string MARKET_HELP6		= "The Dynamite - collects all objects displayed on the search panel all at once" 	   + SEPARATOR + "Динамит - открывает все предметы из панели поиска";
	
	/// <summary>
	/// The rates are literal text in both halves, and nothing in this class computes them. Editing
	/// one language without the other leaves the two versions disagreeing.
	/// </summary>
	public static string CHARGE_MESSAGE_1	= "The energy recharge speed is\n2 energy units per minute" + SEPARATOR + "Энергия восстанавливается\n2 юнита в минуту";
	public static string CHARGE_MESSAGE_4	= "The energy recharge speed is\n1 energy unit per 3 minutes" + SEPARATOR + "Энергия восстанавливается\n1 юнит за 3 минуты";
	public static string BONUS_THANKS		= "You have earned a small gift" + SEPARATOR + "Вы получили небольшой презент";
	public static string BONUS_10_TIMES		= "Your effort is rewarded" + SEPARATOR + "Ваши усилия вознаграждены";
	public static string BONUS_MINIGAME		= "Congratulation! You have earned a reward for solving a Bonus Puzzle" + SEPARATOR + "Поздравляем! Вы получили вознаграждение за победу в Бонус Игре";
	/// <summary>
	/// BONUS_FREE and BANK_MESSAGE share the English "Banked coins" but not the Russian, so they
	/// cannot be merged without changing one Russian result.
	/// </summary>
	public static string BONUS_FREE			= "Banked coins" + SEPARATOR + "Подарок";
	public static string BONUS_PURCHASE 	= "Thank you for your purchase" + SEPARATOR + "Спасибо за покупку";
	public static string CREDITS 			= "Credits" + SEPARATOR + "Монет";
	
	public static string YOU_HAVE			= "You have:" + SEPARATOR + "Рюкзак:";
	public static string PRICE				= "Price:" + SEPARATOR + "Цена:";
	public static string USE				= "Use" + SEPARATOR + "Использовать";
	/// <summary>
	/// The Russian parts of BUY and ERROR_BUY begin with a space. Split does not trim, so that
	/// space is part of what Get returns.
	/// </summary>
	public static string BUY				= "Buy" + SEPARATOR + " Купить";
	public static string ERROR_BUY			= "You dont have enough coins to buy it." + SEPARATOR + " У вас недостаточно монет для покупки.";
	
	public static string BANK_TITLE			= "Bank" + SEPARATOR + "Банк";
	public static string BANK_MESSAGE		= "Banked coins" + SEPARATOR + "Накопленные средства";
	public static string BANK_BUTTON_COLLECT= "Collect" + SEPARATOR + "Забрать";
	/// <summary>
	/// The prices are plain text with the comma grouping written in, and nothing here parses them
	/// into numbers.
	/// </summary>
	public static string BANK_PRICE1		= "1,000 Daily Bonus" + SEPARATOR + "1,000 дневной бонус";
	public static string BANK_PRICE2		= "10,000 Credits" + SEPARATOR + "10,000 монет";
	public static string BANK_PRICE3		= "50,000 Credits" + SEPARATOR + "50,000 монет";
	public static string BANK_PRICE4		= "250,000 Credits" + SEPARATOR + "250,000 монет";
	public static string BANK_PRICE5		= "1,000,000 Credits" + SEPARATOR + "1,000,000 монет";
	public static string BANK_FREE			= "free" + SEPARATOR + "бесплатно";
	public static string BANK_USED			= "used" + SEPARATOR + "завтра";
	public static string BANK_RATE_US		= "Rate us 5 stars to get\n5,000 Coins" + SEPARATOR + "Оцените приложение чтобы\nполучить 5,000 монет";
	
	public static string QUEST_TITLE		= "Quest Details" + SEPARATOR + "Задание";
	public static string QUEST_EXIT			= "Exit" + SEPARATOR + "Закрыть";
	/// <summary>
	/// QUEST_PLAY matches PLAY in Russian but not in English ("Play" against "Start"), so the two
	/// are separate fields.
	/// </summary>
	public static string QUEST_PLAY			= "Play" + SEPARATOR + "Играть";
	/// <summary>
	/// The line break sits in a different place in each language, and each half keeps its own
	/// layout.
	/// </summary>
	public static string QUEST_SHOW			= "Quest\nlocation" + SEPARATOR + "Показать\nна карте";

	public static string OPTIONS_TITLE		= "Settings" + SEPARATOR + "Опции";
	public static string OPTIONS_RESTART	= "Reset progress" + SEPARATOR + "Сбросить достижения";
	public static string OPTIONS_FEEDBACK	= "Send your feedback" + SEPARATOR + "Написать разработчикам";
	public static string OPTIONS_MESSAGE	= "Reset will lock all open levels and you would need to start the game from the very beginning" + SEPARATOR + "Сброс закроет все открытые уровни и игра начнется с самого начала";
	public static string OPTIONS_RESET		= "Proceed" + SEPARATOR + "Сбросить";
	public static string OPTIONS_CANCEL		= "Cancel" + SEPARATOR + "Отмена";

	public static string OPTIONS_WELCOME_TITLE	= "Welcome" + SEPARATOR + "Приветствую";
	/// <summary>
	/// The long welcome text keeps its leading runs of spaces and its paragraph breaks in both
	/// halves, because Get returns the part exactly as stored. Its apostrophes are typographic
	/// quotes, not the separator, so they do not split the text.
	/// </summary>
	public static string OPTIONS_WELCOME_MESSAGE= "          Krug has spent his young life living in his cave with his pet tiger. The prehistoric jungle is his home and he wouldn’t change a thing. Krug takes pleasure in using his spear, drawing on the cave walls, and creating fashionable loincloths. What Krug doesn’t know is that he is stuck in a time and space that goes back millennia. Krug’s entire family is here in the 21st century and they desperately want him to join them.\n\n          As an adventurer of time and space, you have been given the task of helping usher Krug into the present day. This difficult task can be achieved by finding and collecting the items in Krug’s prehistoric life that are hidden around his caves and bringing them into the 21st century. As you find and collect more items, you will be presented with challenges that will help move Krug to be with his family. These tasks will not be easy, but we know that you excel at taking on the impossible.\n\n          Krug’s entire family is depending on you to deftly time travel and help reunite this family. Are you ready to accept the challenge?" + SEPARATOR + "          Крейг проводит свою жизнь в уютной хижине со своим ручным тигром. Доисторические джунгли его дом и он не хочет ничего менять. Крейг занимается наскальной живописью и пошивом одежды. Но он не знает что застрял во времени и пространстве. А его семья здесь, в 21-м веке, и они очень скучают за ним.\n\n          Примите участие в приключении и помогите вернуть Крейга в наше время. Выполняйте сложные задания, ищите и собирайте скрытые предметы, которые помогут перенести Крейга в 21-е столетие.  Эти задания не простые, но нет ничего невозможного.\n\n          Семья Крейга надеется что вы сможете побороть время и позволите им воссоединиться. А Вы готовы к приключениям?";
	public static string OPTIONS_WELCOME_START	= "Start" + SEPARATOR + "Начать";
	
	/// <summary>
	/// LEVEL_MESSAGE_1 ends with a space and LEVEL_MESSAGE_2 begins with one, so a level number
	/// placed between the two Get results needs no padding. For example, "You need to complete
	/// level " + "5" + " to unlock this level." reads as one sentence.
	/// </summary>
	public static string LEVEL_LOCKED		= "Locked" + SEPARATOR + "Еще не время";
	public static string LEVEL_MESSAGE_1	= "You need to complete level " + SEPARATOR + "Нужно достичь уровня ";
	public static string LEVEL_MESSAGE_2	= " to unlock this level." + SEPARATOR + " чтобы открыть уровень.";
	/// <summary>
	/// The initializer spans two source lines. Both halves begin with four line breaks, which Get
	/// passes through unchanged.
	/// </summary>
	public static string LEVEL_ENERGY	    = "\n\n\n\nYou don't have enough energy or coins to start the quest.\nYou can purchased energy elixir in the game store or wait untill energy is replenished" 
		+ SEPARATOR + "\n\n\n\nНе хватает энергии или монет для игры.\nВы можете приобрести эликсир энергии в лавке или подождать пока энергия восстановится";
	
	public static string EXIT_TITLE			= "Exit" + SEPARATOR + "Выход";
	public static string EXIT_MESSAGE		= "Do you want to exit the game?" + SEPARATOR + "Вы уверены что хотите покинуть игру?";
	public static string EXIT_YES = "Yes" + SEPARATOR + "Да";
	public static string EXIT_NO = "No" + SEPARATOR + "Нет";
	public static string BONUS_TITLE = "Good News" + SEPARATOR + "Поздравляем";
	public static string BONUS_OK = "Ok" + SEPARATOR + "Отлично";
	
	public static string HELP_EXPERIENCE = "Experience. You need  a certain amount of experience points to unlock each level. Play the game to gain experience and open new levels." + SEPARATOR + "Опыт. Для открытия следующего уровня необходимо определенное количество опыта. Опыт накапливается при игре.";
	public static string HELP_COINS = "Coins. You can earn coins for playing and completing  quests. Spend coins on in the game store on different boosters and hints." + SEPARATOR + "Монеты. Монеты зарабатываются при прохождении заданий. Монеты можно потратить в лавке на разные примочки.";
	public static string HELP_ENERGY = "Energy. Each game round requires a number of energy units. Your energy is recoverable at the rate of one unit per couple of minutes. You can also buy energy elixir to instantly restore some (or all)  of the used energy." + SEPARATOR + "Энергия. Каждый раз при игре тратится небольшое количество энергии. Энергия восстанавливается со временем. Также можно применить различные энергетические напитки из лавки чтобы ускорить восстановление.";
	
	/// <summary>
	/// HELP_STORE packs the same pair as MARKET_TITLE, and HELP_OPTIONS the same pair as
	/// OPTIONS_TITLE. They are separate fields, so changing one leaves the other as it is.
	/// </summary>
	public static string HELP_STORE = "Store" + SEPARATOR + "Лавка";
	public static string HELP_COLLECTIONS = "Collections" + SEPARATOR + "Коллекции";
	public static string HELP_SOUND_FX = "Sound FX" + SEPARATOR + "Звуки";
	public static string HELP_MUSIC = "Music" + SEPARATOR + "Музыка";
	public static string HELP_OPTIONS = "Settings" + SEPARATOR + "Опции";
	
	public static string HELP_QUESTS = "Quests. Different missions appear on both side panels from time to time. Completing quests will bring more coins and experience points then simple level search. Select any quest and you will get its description: your customer name and special collectable item you need to search for to complete this mission." + SEPARATOR + "Задания. На панелях появляются различные задания. Выполнение заданий приносит больше монет и опыта. Нажимайте на задание чтобы получить описание.";
	public static string HELP_BONUS = "Bonus" + SEPARATOR + "Бонус";
	public static string HELP_BONUS_ABOUT = "Bonus Puzzles. Different mini puzzles come up on side panels. Complete a puzzle to get a free gift from the game store." + SEPARATOR + "Бонус-игры. Различные мини-игры появляются на панели. Решайте головоломки для получения призов из игрового магазина.";
	public static string HELP_LEVELS = "Levels. There are 21 levels in this game. One level is available in the very beginning and all other levels are locked.  You will be able to unlock levels one by one as you play the game and earn experience points. Tap any unlocked level at any time to explore it." + SEPARATOR + "Уровни. Всего 21 уровней в этой игре. Первый уровень доступен в начале игры, а все остальные заблокированы. Вы сможете открыть остальные уровни один за другим по ходу игры при получении очков опыта. Нажимайте на любой доступный уровень чтобы узнать детали.";
	public static string HELP_MODES = "Game modes:" + SEPARATOR + "Режимы игры:";
	public static string HELP_BY_IMAGE = "- search by image" + SEPARATOR + "- искать по картинке";
	public static string HELP_BY_SILHOUETTE = "- search by silhouette" + SEPARATOR + "- искать по силуэту";
	public static string HELP_BY_TEXT = "- search by text" + SEPARATOR + "- искать по тексту";
	/// <summary>
	/// The English part breaks the line before "text" and the Russian part before its own last
	/// word; each half carries its own line layout.
	/// </summary>
	public static string HELP_BY_SCRAMBLED_TEXT = "- search by scrambled\ntext" + SEPARATOR + "- перевернутый\nтекст";
	public static string HELP_WITH_FLASH = "- search with flashlight" + SEPARATOR + "- искать с фонарем";
    public static string HELP_WITH_BW = "- black and white mode" + SEPARATOR + "- черно-белый режим";
    public static string HELP_RANDOM = "- random search mode" + SEPARATOR + "- случайный режим";
	
	public static string PAUSED_TITLE = "Paused" + SEPARATOR + "Пауза";
	public static string PAUSED_EXIT = "Exit level" + SEPARATOR + "В меню";
	public static string PAUSED_CONTINUE = "Continue" + SEPARATOR + "Продолжить";
	
	public static string COMPLETE_TITLE = "Complete" + SEPARATOR + "Успех!";
	public static string COMPLETE_EXIT = "Continue" + SEPARATOR + "Продолжить";
	public static string FAIL_TITLE = "Time's Up" + SEPARATOR + "Время вышло";
	public static string FAIL_MESSAGE = "You ran out of time. Do you want to try again?" + SEPARATOR + "Вы не успели за отведенное время. Попробовать еще раз?";
	/// <summary>
	/// FAIL_EXIT packs the same pair as PAUSED_EXIT, and COMPLETE_EXIT the same pair as
	/// PAUSED_CONTINUE. Separate fields let one dialog's wording change without touching the other.
	/// </summary>
	public static string FAIL_EXIT = "Exit level" + SEPARATOR + "В меню";
	public static string FAIL_AGAIN = "Try again" + SEPARATOR + "Еще раз";
	
	/// <summary>
	/// Elements use the same packed format as the single fields, so an element is read by index and
	/// then passed to Get. With language index 0, Get(HEROES[1]) gives "Emma"; index 0 of the array
	/// holds the "Unknown" entry.
	/// </summary>
	public static string[] HEROES = {
		"Unknown" + SEPARATOR + "Неизвестно",
		"Emma" + SEPARATOR + "Эмми",
		"Madison" + SEPARATOR + "Мэдисон",
		"William" + SEPARATOR + "Вильям",
		"John" + SEPARATOR + "Джонни",
		"James" + SEPARATOR + "Джеймс",
		"Christopher" + SEPARATOR + "Кристофер",
		"Joshua" + SEPARATOR + "Джошуа",
		"Addison" + SEPARATOR + "Эдисон",
		"Matthew" + SEPARATOR + "Мэтью" ,
		"Granny" + SEPARATOR + "Бабуля" ,
		"Granddaddy" + SEPARATOR + "Дедуля" ,
	};
	
	/// <summary>
	/// Sentence fragments that begin in lower case and have no leading or trailing space. Whatever
	/// joins them to other words must supply the spacing, and each must pass through Get before
	/// joining, as with EXP_1.
	/// </summary>
	public static string[] PROMO = {
		"lost one important thing and will replace it with" + SEPARATOR + "хочет заменить одну потерянную вещь и просит найти",
		"is trying to find" 		+ SEPARATOR + "пытается найти", 
		"would be very grateful if you help find" + SEPARATOR + "отблагодарит за поиск",
		"will give you a reward for" + SEPARATOR + "вознаградит за поиск",
		"says the museum collection needs" 	+ SEPARATOR +  "говорит что для коллекции не хватает",
		"has been looking for" + SEPARATOR + "ищет", 
		"will pay anything for" + SEPARATOR + "хорошо заплатит за",
	};
	
	/// <summary>
	/// Seven entries. The first six line up by index with STORE_ABOUT, STORE_EFFECT and
	/// MARKET_HELP1 to MARKET_HELP6, while the seventh has no partner in the two arrays that
	/// follow. A new item must go in the same position in all of them.
	/// </summary>
	public static string[] STORE_NAME = {
		"Healing Elixir" 	+  SEPARATOR + "Лечебный эликсир",
		"Magic Elixir" 		+  SEPARATOR + "Эликсир магии",
		"Elixir of Life" 	+  SEPARATOR + "Эликсир жизни",
		"Little Fairy" 		+  SEPARATOR + "Маленькая фея",
		"Hypnotic Magnet" 	+  SEPARATOR + "Mагнит",
		"The Dynamite" 		+  SEPARATOR + "Динамит",
		"Ancient Key" 		+  SEPARATOR + "Древний ключ",
	};

	/// <summary>
	/// Six entries, parallel by index to STORE_NAME; index 6 is outside this array's range.
	/// </summary>
	public static string[] STORE_ABOUT = {
		"Use this elixir to instantly replenish your energy level." +  SEPARATOR + "Используйте эликсир чтобы пополнить энергию.",
		"This Elixir gives you an instant boost of 50 energy units." +  SEPARATOR + "Этот эликсир наполняет силой и дает 50 энергии.",
		"This Elixir provides an infinite energy for the whole day." +  SEPARATOR + "Этот эликсир заряжает энергией на весь день.",
		"Tap the pink jar with little fairies to release one of them. A fairy  will fly out and sprinkle fairy dust on one of the hidden objects." +  SEPARATOR + "Нажимайте на розовую бутылочку с маленькими феями чтобы освободить одну из них.",
		"Drag the magnet around the room and it will turn towards hidden objects needed for the quest completion." +  SEPARATOR + "Перемещайте магнит по комнате и он будет указывать на спрятанные объекты.",
		"The Dynamite is the most effective way to quickly collect multiple objects all at once." +  SEPARATOR + "Самый эффективный способ быстро найти предметы. Просто нажимай на динамит и смотри что происходит.",
	};
	
	/// <summary>
	/// Six entries in the same order as STORE_ABOUT, so one index selects the name, the description
	/// and the effect of the same item.
	/// </summary>
	public static string[] STORE_EFFECT = {
		"+10 Energy Units in a bottles" + SEPARATOR + "+10 энергии",
		"+50 Energy Units in a single bottles" + SEPARATOR + "+50 энергии",
		"Unlimited energy till the end of the day" + SEPARATOR + "Неиссякаемая энергия до конца дня",
		"One little fairy quickly helps to find one object" + SEPARATOR + "Находит один спрятанный предмет",
		"Hypnotic Magnet points in direction of hidden objects you need to find" + SEPARATOR + "Показывает спрятанные предметы",
		"The Dynamite collects all hidden objects currently shown on the search panel" + SEPARATOR + "Открывает все предметы из панели поиска",
	};
	
	/// <summary>
	/// Pairs of English and Russian sayings in the same packed format. Position is the only key
	/// into this array, so inserting an entry in the middle moves every later index.
	/// </summary>
	public static string[] WATER = {
		"Extremes meet" + SEPARATOR + "Крайности сходятся",
		"East or West home is best" + SEPARATOR + "В гостях хорошо, а дома лучше",
		"Better late than never" + SEPARATOR + "Лучше поздно, чем никогда",
		"All's well that ends well" + SEPARATOR + "Все хорошо, что хорошо кончается",
		"Out of sight out of mind" + SEPARATOR + "С глаз долой, из сердца вон",
		"What may be done at any time is done at no time" + SEPARATOR + "Что можно сделать всегда, не делается никогда",
		"No sweet without sweat" + SEPARATOR + "Не вкусив горького, не видать и сладкого",
		"A penny saved is a penny gained" + SEPARATOR + "Не истратил пенни - значит, заработал",
		"Nothing is impossible to a willing heart" + SEPARATOR + "Была бы охота, а возможность всегда найдется",
		"Just a joke" + SEPARATOR + "Всего лишь шутка",
		"A bird may be known by its song" + SEPARATOR + "Видна птица по полету",
		"A good beginning makes a good ending" + SEPARATOR + "Хорошее начало полдела откачало",
		"Too good to be true" + SEPARATOR + "Слишком хорошо чтобы быть правдой",
		"Who knew, who is who" + SEPARATOR + "Кто знает - кто есть кто",
		"New lords new laws" + SEPARATOR + "Новая метла метет по-новому",
		"Honesty is the best policy" + SEPARATOR + "Честность - лучшая политика",
		"A light purse is a heavy curse" + SEPARATOR + "Хуже всех бед, когда денег нет",
		"It's like putting a saddle on a cow" + SEPARATOR + "Идет как корове седло",
		"An eye for an eye and a tooth for a tooth" + SEPARATOR + "Око за око, зуб за зуб",
		"Nothing is so certain as the unexpected" + SEPARATOR + "Чего не чаешь, то и получаешь",
		"As snug as a bug in a rug"  + SEPARATOR + "Устроился, как клоп в ковре",
		"There is no rose without а thorn"  + SEPARATOR + "Не бывает розы без шипов",
		"There is no place like home" + SEPARATOR + "В гостях хорошо, а дома лучше",
		"There is no smoke without fire" + SEPARATOR + "Нет дыма без огня",
		"Lovely weather for ducks!" + SEPARATOR + "У природы нет плохой погоды!",
		"There is a black sleep in every flock" + SEPARATOR + "В каждом стаде есть черная овца",
		"But ... There is always but ..." + SEPARATOR + "Но ...Всегда существует какое-то, но ...",
		"There are spots even on the sun" + SEPARATOR + "И на солнце есть пятна",
		"When a friend asks, there is no tomorrow" + SEPARATOR + "Для милого дружка и сережка из ушка",
		"There is no royal road to learning" + SEPARATOR + "В науке нет проторенных путей",
		"There's many a slip between the cup and the lip" + SEPARATOR + "Это еще бабушка надвое сказала ",
		"While there is life, there is hope" + SEPARATOR + "Пока дышу – надеюсь",
		"There is no flying from fate" + SEPARATOR + "От судьбы не уйдешь",
		"There is a small choice in rotten apples" + SEPARATOR + "На безрыбье и рак рыба",
		"If there were no clouds we should not enjoy the sun" + SEPARATOR + "Если бы не было туч, то мы не ценили бы солнца",
		"There is no so faithful friend, as a good book" + SEPARATOR + "Нет лучше друга, чем книга",
		"No buts!" + SEPARATOR + "Никаких но!",
		"No new – is a good new" + SEPARATOR + "Отсутствие вестей - хорошая весть",
		"Tastes differ" + SEPARATOR + "На вкус и цвет товарищей нет",
		"Where there is a will there is a way" + SEPARATOR + "Была бы охота - заладится и работа",
		"One man's meat is another man's poison" + SEPARATOR + "Что полезно одному, то вредно другому",
		"Pull your finger out" + SEPARATOR + "Прикладый больше усилии",
		"Turn over a new leaf" + SEPARATOR + "Начать все с читого листа",
		"Break a leg" + SEPARATOR + "Ни пуха ни пера",
		"Rome wasn't built in a day" + SEPARATOR + "Москва не сразу строилась",
		"The early bird catches the worm" + SEPARATOR + "Кто рано встает, того удача ждет",
		"Practice makes perfect" + SEPARATOR + "Дело мастера боится",
		"Start from scratch" + SEPARATOR + "Начинай с азов",
		"All in the same boat" + SEPARATOR + "Мы все в одной лодке",
		"You can count it on your fingers" + SEPARATOR + "Раз два и обчелся",
		"Twist the knife in the wound" + SEPARATOR + "Не сыпь соль на рану",
		"But there is no flying from fate" + SEPARATOR + "От судьбы не уйдешь",
		"A dog is a manger" + SEPARATOR + "Собака на сене лежит – сама не ест и другим не дает",
		"Well begun is half done" + SEPARATOR + "Лиха беда начало",
		"It's never too late to learn" + SEPARATOR + "Век живи, век учись",
		"True love has no happy end, true love – has no end at all" + SEPARATOR + "У настоящей любви нет счастливого конца, у настоящей любви нет конца вообще",
		"No man can serve two masters" + SEPARATOR + "Нельзя служить двум господам сразу",
		"Never put off till tomorrow what you can do today" + SEPARATOR + "Не откладывай на завтра то, что можно сделать сегодня",
		"You can't judge a man's character by his looks" + SEPARATOR + "Нельзя судить о характере человека по его наружности",
		"A man can do no more than he can" + SEPARATOR + "Выше головы не прыгнешь",
		"You can't have it both ways" + SEPARATOR + "Не старайся совместить несовместимое",
		"Put one's money where one's mouth is" + SEPARATOR + "Подкрепляй слова делами",
		"If you can't beat them, join them" + SEPARATOR + "Не можешь победить - присоединяйся",
		"One cannot be in two places at once" + SEPARATOR + "На двух свадьбах сразу не танцуют",
		"The leopard cannot change his spots" + SEPARATOR + "Одна ласточка весны не делает",
		"You can't sell the cow and drink the milk" + SEPARATOR + "Невозможно продать корову и пить ее молоко",
		"You can't eat your cake and have it" + SEPARATOR + "Один пирог два раза не съешь",
		"You can't make an omelet without breaking eggs" + SEPARATOR + "Не разбив яйца, яичницы не сделаешь",
		"One can't make a silk purse if a sow's ear" + SEPARATOR + "Не хлебом единым жив человек",
		"He that can't obey cannot command" + SEPARATOR + "Хорош тот генерал, который был солдатом",
		"You can't get blood from a stone" + SEPARATOR + "Из камня жалости не выжмешь",
		"Nothing is stolen without hands" + SEPARATOR + "Нет дыма без огня",
		"Men may meet but mountains never" + SEPARATOR + "Человек с человеком встретится, а гора с горой — никогда",
		"The evil would may be cured but not the evil name" + SEPARATOR + "Береги честь с молоду",
		"Every man has a fool in his sleeve" + SEPARATOR + "На всякого мудреца довольно простоты",
		"Men leap over where the hedge is lowest" + SEPARATOR + "Ручей переходят в мелком месте",
		"No man is born wise or learned" + SEPARATOR + "Мудрецом и ученым не рождаются",
		"He knows all the answers" + SEPARATOR + "Он за словом в карман не полезет",
		"They that think they know everything, know nothing" + SEPARATOR + "Люди, которые думают, что знают все, не знают ничего",
		"Wit once bought is worth twice taught" + SEPARATOR + "Собственный опыт учит лучше, чем наставление",
		"You can lead a horse to water but you can't make him drink" + SEPARATOR + "Можно привести коня к воде, но ты не заставишь его пить",
		"Learning is the eye of the mind" + SEPARATOR + "Ученье свет, неученье тьма",
		"He know most who speaks least" + SEPARATOR + "Меньше говори, больше слушай",
		"Money makes the mare go" + SEPARATOR + "За овес и кляча поскачет",
		"Money can't buy you love" + SEPARATOR + "За деньги любовь не купить",
		"Money doesn't grow on trees" + SEPARATOR + "Деньги не растут на деревьях",
		"Make hay while the sun shines" + SEPARATOR + "Куй железо, пока горячо",		
	};
	
	/// <summary>
	/// Index 0 is an empty string, so a level number indexes directly: LevelName[3] is "Level
	/// 3;Уровень 3". The empty entry has no separator, so Split returns one empty part, and Get
	/// returns "" for language index 0 and " " for index 1.
	/// </summary>
	public static string[] LevelName = {
		"",
		"Level 1" + SEPARATOR + "Уровень 1",
		"Level 2" + SEPARATOR + "Уровень 2",
		"Level 3" + SEPARATOR + "Уровень 3",
		"Level 4" + SEPARATOR + "Уровень 4",
		"Level 5" + SEPARATOR + "Уровень 5",
		"Level 6" + SEPARATOR + "Уровень 6",
		"Level 7" + SEPARATOR + "Уровень 7",
		"Level 8" + SEPARATOR + "Уровень 8",
		"Level 9" + SEPARATOR + "Уровень 9",
		"Level 10" + SEPARATOR + "Уровень 10",
		"Level 11" + SEPARATOR + "Уровень 11",
		"Level 12" + SEPARATOR + "Уровень 12",
		"Level 13" + SEPARATOR + "Уровень 13",
		"Level 14" + SEPARATOR + "Уровень 14",
		"Level 15" + SEPARATOR + "Уровень 15",
		"Level 16" + SEPARATOR + "Уровень 16",
		"Level 17" + SEPARATOR + "Уровень 17",
		"Level 18" + SEPARATOR + "Уровень 18",
		"Level 19" + SEPARATOR + "Уровень 19",
		"Level 20" + SEPARATOR + "Уровень 20",
		"Level 21" + SEPARATOR + "Уровень 21",
		"Level 22" + SEPARATOR + "Уровень 22",
		"Level 23" + SEPARATOR + "Уровень 23",
		"Level 24" + SEPARATOR + "Уровень 24",
		"Level 25" + SEPARATOR + "Уровень 25",
	};
	
	/// <summary>
	/// Returns the part for the current language. For example, Get(EXIT_YES) splits "Yes;Да" into
	/// "Yes" and "Да", returns "Да" when Language() gives 1, and falls back to " " when it gives 2
	/// or more.
	/// </summary>
	public static string Get(string text)
	{
		// A null text yields a single space rather than null, so the result can be shown without a
		// null check.
		if (text == null) { return " "; }
		
		// Split does not trim, so spaces on either side of the separator stay in the returned
		// part. A text with no separator gives a one-element array holding the whole string.
		string[] parts = text.Split(SEPARATOR);
		// The language is read on every call rather than stored, so a change of language shows up
		// on the next Get.
		int lang = Translate.Language();

		// Only the upper bound is tested, so the language index must be non-negative or the array
		// access throws. An index past the end falls through to the single-space result instead of
		// throwing.
		if (parts != null && lang < parts.Length && parts[lang] != null)
		{
			return parts[lang];
		}
		// This is the same fallback as for null input, so a caller cannot tell a missing part from
		// a null text.
		return " ";
	}
	
	/// <summary>
	/// Makes the same selection, but with an index the caller gives instead of Translate.Language,
	/// so one language can be read whatever the current setting. Get(PLAY, 0) gives "Start" and
	/// Get(PLAY, 1) gives "Играть".
	/// </summary>
	public static string Get(string text, int index)
	{
		if (text == null) { return " "; }
		
		string[] parts = text.Split(SEPARATOR);
		// As in the one-argument Get, only index < parts.Length is checked, so a negative index
		// throws. Get("Ok;Хорошо", 2) finds two parts and returns " ".
		if (parts != null && index < parts.Length && parts[index] != null )
		{
			return parts[index];
		}
		return " ";
	}

}
