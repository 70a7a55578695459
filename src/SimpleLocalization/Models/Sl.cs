/*
 * Holds one process-wide registry of translated UI and story text for two languages, and tracks
 * which language is current. The static constructor fills an English and a Russian SlLanguage with
 * the same keys. It passes English to Init, which makes it both the base and the current language,
 * and then registers Russian. Callers read text through the GetValue overloads, which either name
 * a language id or use the current language. ChangeLanguage moves the current language, pushes the
 * new id to every SlItem registered through AddItem, and only then raises LanguageChanged; all
 * state is static, so every caller shares one current language.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleLocalization.Models
{
    /// <summary>
    /// Localization manager
    /// </summary>
    public static class Sl
    {
        /// <summary>
        /// Raised by ChangeLanguage(string) after the registered items have been updated, with the
        /// newly current language as its argument. It is not raised when the requested id is
        /// already current or is not registered. Because the event is static, it keeps each
        /// subscriber referenced until that subscriber removes its handler.
        /// </summary>
        public static event Action<SlLanguage> LanguageChanged;

        /// <summary>
        /// Set only inside Init, and Init refuses to run once this is non-null. After the static
        /// constructor has passed English to Init, this stays the English language for the rest of
        /// the process.
        /// </summary>
        public static SlLanguage BaseLanguage { get; private set; }
        /// <summary>
        /// Starts equal to BaseLanguage through Init and afterwards changes only in
        /// ChangeLanguage(string), which takes the value from _languages. The static constructor
        /// runs Init before any other member can be reached, so this is non-null whenever it is
        /// read, and the key-only GetValue overloads rely on that.
        /// </summary>
        public static SlLanguage CurrentLanguage { get; private set; }

        /// <summary>
        /// Registry keyed by SlLanguage.Id with the default string comparer, which is ordinal and
        /// case-sensitive, so "en" and "EN" are different ids. AddLanguage never replaces an entry,
        /// so the first language registered under an id stays. Its enumeration order is the order
        /// GetLanguages returns and the order the parameterless ChangeLanguage cycles through.
        /// </summary>
        private static Dictionary<string, SlLanguage> _languages = new Dictionary<string, SlLanguage>();
        /// <summary>
        /// Items that receive the current language whenever it changes. AddItem and RemoveItem keep
        /// at most one entry per item as judged by Equals, and ChangeLanguage walks the list in
        /// insertion order. The readonly modifier fixes the list instance, while its contents still
        /// change.
        /// </summary>
        private static readonly List<SlItem> _items = new List<SlItem>();
        /// <summary>
        /// Runs once, before the first access to any member of Sl, and after the field initializers
        /// above. That order is why _languages and _items already exist when Init and AddLanguage
        /// are called at its end. Everything between builds the two languages, and no lookup can
        /// see a language until it is registered at the bottom.
        /// </summary>
        static Sl()
        {
            // Each SlLanguage is built from an id and a display name. The id is the string later
            // used as the _languages key and passed to ChangeLanguage(string) and to the
            // language-id GetValue overloads, so "en" and "ru" here must match those calls
            // exactly.
            var languageEn = new SlLanguage("en", "English");
            var languageRu = new SlLanguage("ru", "Русский");

            // Entries come in pairs under one key, English first and Russian second, so a key
            // added to only one language has no entry in the other. The \n inside each value is a
            // real line break, so this tip renders on two lines in both languages.
            languageEn.SetValue("Game Tip", "PLAYS BETTER WITH\nGAMEPAD AND HEADPHONES");
            languageRu.SetValue("Game Tip", "РЕКОМЕНДУЕТСЯ ИСПОЛЬЗОВАТЬ\nГЕЙМПАД И НАУШНИКИ");

            // Keys need not look like the text they stand for. Here a short word keys a whole
            // sentence, whereas the menu entries that follow use the English text itself as the
            // key.
            languageEn.SetValue("Sync", "Game progress has updated");
            languageRu.SetValue("Sync", "Игровой прогресс обновлен");

            // For keys like this one the key is identical to the English value. The key fallback
            // in the language-id GetValue overloads therefore still yields the English wording for
            // these entries.
            languageEn.SetValue("PLAY", "PLAY");
            languageRu.SetValue("PLAY", "ИГРАТЬ");

            languageEn.SetValue("MINI GAMES", "MINI GAMES");
            languageRu.SetValue("MINI GAMES", "МИНИ ИГРЫ");

            languageEn.SetValue("OPTIONS", "OPTIONS");
            languageRu.SetValue("OPTIONS", "ОПЦИИ");

            languageEn.SetValue("MORE GAMES", "MORE GAMES");
            languageRu.SetValue("MORE GAMES", "ЕЩЕ ИГРЫ");

            languageEn.SetValue("EXIT", "EXIT");
            languageRu.SetValue("EXIT", "ВЫХОД");

            languageEn.SetValue("DIFFICULTY LEVEL", "DIFFICULTY LEVEL");
            languageRu.SetValue("DIFFICULTY LEVEL", "СЛОЖНОСТЬ");

            languageEn.SetValue("EASY", "EASY");
            languageRu.SetValue("EASY", "ЛЕГКО");

            // "NORMAL" here and "normal" further down are set as two keys with different Russian
            // values. Callers must use the exact capitalisation of the entry they want.
            languageEn.SetValue("NORMAL", "NORMAL");
            languageRu.SetValue("NORMAL", "СРЕДНЕ");

            languageEn.SetValue("HARD", "HARD");
            languageRu.SetValue("HARD", "ТЯЖЕЛО");

            languageEn.SetValue("ALL", "ALL");
            languageRu.SetValue("ALL", "ВСЕ");

            languageEn.SetValue("SELECT LEVEL", "SELECT LEVEL");
            languageRu.SetValue("SELECT LEVEL", "ВЫБОР УРОВНЯ");

            languageEn.SetValue("UPGRADE", "UPGRADE");
            languageRu.SetValue("UPGRADE", "ПРОКАЧКА");

            languageEn.SetValue("COMPLETED", "COMPLETED");
            languageRu.SetValue("COMPLETED", "ЗАВЕРШЕН");

            languageEn.SetValue("DEFEATED", "DEFEATED");
            languageRu.SetValue("DEFEATED", "ПОРАЖЕНИЕ");

            languageEn.SetValue("PAUSE", "PAUSE");
            languageRu.SetValue("PAUSE", "ПАУЗА");

            languageEn.SetValue("Time", "Time");
            languageRu.SetValue("Time", "Время");

            // The colon is part of both the key and the value, so "Combat Style" without the colon
            // is a different key.
            languageEn.SetValue("Combat Style:", "Combat Style:");
            languageRu.SetValue("Combat Style:", "Боевой Стиль:");

            languageEn.SetValue("Damages:", "Damages:");
            languageRu.SetValue("Damages:", "Повреждения:");

            languageEn.SetValue("Overall:", "Overall:");
            languageRu.SetValue("Overall:", "Общий:");

            languageEn.SetValue("Points Earned:", "Points Earned:");
            languageRu.SetValue("Points Earned:", "Получено Очков:");

            languageEn.SetValue("DEATH", "DEATH");
            languageRu.SetValue("DEATH", "СМЕРТЬ");

            // Key and English value differ here: the key "RECORD" has no exclamation mark, but
            // both values do. The key therefore cannot be derived from the displayed English text.
            languageEn.SetValue("RECORD", "RECORD!");
            languageRu.SetValue("RECORD", "РЕКОРД!");

            // The key names the purpose of the text, not its wording, so either translation can be
            // reworded without touching any caller that looks up "Points Tip".
            languageEn.SetValue("Points Tip", "Try to beat a record to get more points");
            languageRu.SetValue("Points Tip", "Побей рекорд чтобы получить больше очков");

            // Long tips are stored as whole sentences rather than built from parts, so word order
            // can differ between the two languages without any code change.
            languageEn.SetValue("Revive Tip", "You can revive by watching short video, but your level rank will be decreased");
            languageRu.SetValue("Revive Tip", "Ты можешь возродиться посмотрев короткий видеоролик, но твой ранг уровня будет уменьшен");

            languageEn.SetValue("Defeat Tip", "Don't forget to upgrade. You can complete levels again to increase the rank and earn more points");
            languageRu.SetValue("Defeat Tip", "Не забывай прокачиватся. Ты можешь повторно проходить уровни, чтобы улучшить ранг и получить больше очков");

            // Both values begin with "- ", so the leading dash and space come from the translation
            // and not from whoever shows the text.
            languageEn.SetValue("-RANK", "- LEVEL RANK");
            languageRu.SetValue("-RANK", "- РАНГ УРОВНЯ");

            // Settings labels such as this one use a key without a colon and a value with one,
            // unlike "Combat Style:" above, where the colon appears in both.
            languageEn.SetValue("Music", "Music:");
            languageRu.SetValue("Music", "Музыка:");

            languageEn.SetValue("Sounds", "Sounds:");
            languageRu.SetValue("Sounds", "Звуки:");

            languageEn.SetValue("Game Buttons", "Game buttons:");
            languageRu.SetValue("Game Buttons", "Игр. кнопки:");

            languageEn.SetValue("Vibration", "Vibration:");
            languageRu.SetValue("Vibration", "Вибрация:");

            languageEn.SetValue("Language", "Language:");
            languageRu.SetValue("Language", "Язык:");

            // The short toggle words use lower-case keys, and their Russian values are
            // abbreviations, so the Russian text is not a full-word translation.
            languageEn.SetValue("on", "on");
            languageRu.SetValue("on", "вкл");

            languageEn.SetValue("off", "off");
            languageRu.SetValue("off", "выкл");

            languageEn.SetValue("small", "small");
            languageRu.SetValue("small", "малые");

            languageEn.SetValue("normal", "normal");
            languageRu.SetValue("normal", "норма");

            languageEn.SetValue("large", "large");
            languageRu.SetValue("large", "большие");

            languageEn.SetValue("weak", "weak");
            languageRu.SetValue("weak", "слабая");

            languageEn.SetValue("strong", "strong");
            languageRu.SetValue("strong", "сильная");

            // The keys "en" and "ru" equal the two language ids, and each has the same value in
            // both languages. A language's name therefore comes out identical whatever language is
            // current: for example, GetValue("en") gives "english" under either language. These
            // values differ in case and spelling from the display names passed to the SlLanguage
            // constructors at the top.
            languageEn.SetValue("en", "english");
            languageRu.SetValue("en", "english");

            languageEn.SetValue("ru", "русский");
            languageRu.SetValue("ru", "русский");

            languageEn.SetValue("GO!", "GO!");
            languageRu.SetValue("GO!", "ИДИ!");

            // These five keys are stored exactly as written, and in each pair the English value
            // equals the key. Any code that builds or passes these keys must produce these exact
            // strings.
            languageEn.SetValue("irty", "irty");
            languageRu.SetValue("irty", "ерзко");

            languageEn.SetValue("ruelly", "ruelly");
            languageRu.SetValue("ruelly", "вирепо");

            languageEn.SetValue("rutally", "rutally");
            languageRu.SetValue("rutally", "рутально");

            languageEn.SetValue("morally", "morally");
            languageRu.SetValue("morally", "морально");

            languageEn.SetValue("adistically", "adistically");
            languageRu.SetValue("adistically", "адистически");

            languageEn.SetValue("COMBO", "COMBO");
            languageRu.SetValue("COMBO", "КОМБО");

            // Keys can contain spaces and lower-case letters, as here. Sl passes them to
            // SlLanguage as plain strings, with no escaping or normalisation of its own.
            languageEn.SetValue("Skip dialogs", "Skip dialogs");
            languageRu.SetValue("Skip dialogs", "Пропустить диалоги");

            languageEn.SetValue("IN AIR", "IN AIR");
            languageRu.SetValue("IN AIR", "В ВОЗДУХЕ");

            languageEn.SetValue("LYING", "LYING");
            languageRu.SetValue("LYING", "ЛЕЖА");

            // The English value has a space before the colon ("Buy :"), and the Russian value
            // keeps the same spacing, so both render with that gap.
            languageEn.SetValue("Buy", "Buy :");
            languageRu.SetValue("Buy", "Купить :");

            // The weapon names are keys in their own right. The dialog lines below that mention
            // these weapons write the word into their own text rather than looking these keys up,
            // so changing a value here does not change those lines.
            languageEn.SetValue("COMMON", "COMMON");
            languageRu.SetValue("COMMON", "ОБЩЕЕ");

            languageEn.SetValue("SWORD", "SWORD");
            languageRu.SetValue("SWORD", "МЕЧ");

            languageEn.SetValue("HAMMER", "HAMMER");
            languageRu.SetValue("HAMMER", "МОЛОТ");

            languageEn.SetValue("SCYTHE", "SCYTHE");
            languageRu.SetValue("SCYTHE", "КОСА");

            // The Russian value is an abbreviation ending in a period, while the English value is
            // the full word.
            languageEn.SetValue("Hold", "Hold");
            languageRu.SetValue("Hold", "Удерж.");

            // The key itself has a leading and a trailing space, so a lookup for "or" without the
            // spaces uses a different key. Both values keep the spaces, so the returned word can
            // sit between two other strings without extra separators.
            languageEn.SetValue(" or ", " or ");
            languageRu.SetValue(" or ", " или ");

            // The tutorial dialog entries below spell out these direction words inside their own
            // sentences instead of looking these keys up. Editing "LEFT" or "RIGHT" here therefore
            // leaves the dialog text unchanged.
            languageEn.SetValue("LEFT", "LEFT");
            languageRu.SetValue("LEFT", "ВЛЕВО");

            languageEn.SetValue("RIGHT", "RIGHT");
            languageRu.SetValue("RIGHT", "ВПРАВО");

            // The upgrade names follow as plain key-to-text pairs. "Damage" here is a distinct key
            // from "Damages:" earlier, and each has its own Russian value.
            languageEn.SetValue("Life Amount", "Life Amount");
            languageRu.SetValue("Life Amount", "Кол-во Жизни");

            languageEn.SetValue("Quick Stand Up", "Quick Stand Up");
            languageRu.SetValue("Quick Stand Up", "Быстрый подъем");

            languageEn.SetValue("Gun Damage", "Gun Damage");
            languageRu.SetValue("Gun Damage", "Урон Пистолетов");

            languageEn.SetValue("Gun Energy Charge", "Gun Energy Charge");
            languageRu.SetValue("Gun Energy Charge", "Энергозаряд Оружия");

            languageEn.SetValue("Damage", "Damage");
            languageRu.SetValue("Damage", "Урон");

            languageEn.SetValue("Ground Combo", "Ground Combo");
            languageRu.SetValue("Ground Combo", "Комбо на Земле");

            languageEn.SetValue("Ground Special", "Ground Special");
            languageRu.SetValue("Ground Special", "Спец. на Земле");

            languageEn.SetValue("Running", "Running");
            languageRu.SetValue("Running", "Удар с Разбега");

            languageEn.SetValue("Air Combo", "Air Combo");
            languageRu.SetValue("Air Combo", "Комбо в Воздухе");

            languageEn.SetValue("Air Special", "Air Special");
            languageRu.SetValue("Air Special", "Спец. в Воздухе");

            languageEn.SetValue("Energy Charge", "Energy Charge");
            languageRu.SetValue("Energy Charge", "Энергозаряд");

            // The opening story text uses the keys "start dialog 0" to "start dialog 9" as one
            // contiguous run. Code reading them in sequence can append a counter that starts at 0
            // to the prefix.
            languageEn.SetValue("start dialog 0", "Once there was a beautiful and peaceful planet.");
            languageRu.SetValue("start dialog 0", "Жила-была красивая и мирная планета.");

            languageEn.SetValue("start dialog 1", "Its population was existing and evolving freely.");
            languageRu.SetValue("start dialog 1", "Ее население спокойно существовало и развивалось.");

            languageEn.SetValue("start dialog 2", "But one day the planet has been attacked by demons to conquer it.");
            languageRu.SetValue("start dialog 2", "Но однажды на планету напали демоны, чтобы завоевать ее.");

            languageEn.SetValue("start dialog 3", "They were merciless and ruthless.");
            languageRu.SetValue("start dialog 3", "Они были безжалостны и беспощадны.");

            // The Russian text here is much longer than the English. Sl stores whatever string it
            // is given and imposes no length limit of its own.
            languageEn.SetValue("start dialog 4", "The invasion has been stopped but the demons was trying again and again.");
            languageRu.SetValue("start dialog 4", "Вторжение было остановлено, но демоны периодически продолжали свои попытки захвата.");

            languageEn.SetValue("start dialog 5", "And each time it was harder and harder to fight them back.");
            languageRu.SetValue("start dialog 5", "И с каждым разом сражаться с ними было все труднее и труднее.");

            languageEn.SetValue("start dialog 6", "Then it was decided to create a special organization that was exploring the demons and preparing the forces to fight them.");
            languageRu.SetValue("start dialog 6", "Тогда было принято решение создать специальную организацию, которая изучала демонов и готовила отряды для борьбы с ними.");
            
            languageEn.SetValue("start dialog 7", "It called the League of Defenders!");
            languageRu.SetValue("start dialog 7", "Так и появилась Лига Защитников!");

            languageEn.SetValue("start dialog 8", "And now time to next invasion has come. Kyle is the best disciple of the League of Defenders.");
            languageRu.SetValue("start dialog 8", "И вот настало время очередного вторжения. Кайл - лучший ученик Лиги Защитников.");
            
            languageEn.SetValue("start dialog 9", "As well as all warriors he goes into the battle to withstand the demons. DEMONS MUST DIE!");
            // The Russian value adds a \n before the last sentence, while the English value stays
            // on one line, so the two languages need not agree on line breaks.
            languageRu.SetValue("start dialog 9", "Как и все воины, он отправляется в бой, чтобы противостоять демонам.\nДЕМОНЫ ДОЛЖНЫ УМЕРЕТЬ!");

            // Dialog keys have the form "dialog", then a number, then a number or "e", then a
            // number, separated by single spaces. Within each group the last number counts up from
            // 0 with no gaps. Lookups must reproduce the spacing exactly, because "dialog 0 0 0"
            // and "dialog 0 0  0" are different strings.
            languageEn.SetValue("dialog 0 0 0", "Hello, Kyle! I am your assistant, Lily. The League of Defenders appointed me to help you with fight against demons.");
            languageRu.SetValue("dialog 0 0 0", "Привет, Кайл! Я твой помощник, Лили. Лига Защитников назначила меня помогать тебе в борьбе против демонов.");

            languageEn.SetValue("dialog 0 0 1", "It's so great that I was attached to you :)");
            languageRu.SetValue("dialog 0 0 1", "Так здорово, что меня приставили именно к тебе :)");

            languageEn.SetValue("dialog 0 0 2", "Hi! I'm madly glad to it but I haven't seeing you in the League.");
            languageRu.SetValue("dialog 0 0 2", "Привет! Я безумно рад этому, но что-то я не помню, чтобы видел тебя в Лиге.");

            languageEn.SetValue("dialog 0 0 3", "It isn't surprising cause you are the best disciple of the League and you pay no regard for anybody :(");
            languageRu.SetValue("dialog 0 0 3", "Это не удивительно, ты же самый лучший ученик Лиги и никого вокруг не замечаешь :(");

            languageEn.SetValue("dialog 0 0 4", "I am just busy with trainings and I have no time to pay attention to rest!");
            languageRu.SetValue("dialog 0 0 4", "Просто я занят тренировками и у меня нет времени обращать на всех внимание!");

            languageEn.SetValue("dialog 0 0 5", "Anyway I'm glad that we are team now!");
            languageRu.SetValue("dialog 0 0 5", "И все же я рада, что мы теперь команда!");

            languageEn.SetValue("dialog 0 0 6", "Yeah right, my happiness beyond of limits...");
            languageRu.SetValue("dialog 0 0 6", "Да уж, радости нет предела...");

            languageEn.SetValue("dialog 0 0 7", "I know that you are very cool but let me remind you basic skills.");
            languageRu.SetValue("dialog 0 0 7", "Я знаю, что ты очень крут, но позволь мне напомнить тебе базовые навыки.");

            languageEn.SetValue("dialog 0 0 8", "Ok, anyway there is nothing to do for now.");
            languageRu.SetValue("dialog 0 0 8", "Давай, все равно пока делать нечего.");

            languageEn.SetValue("dialog 0 0 9", "To move use buttons LEFT and RIGHT.");
            languageRu.SetValue("dialog 0 0 9", "Чтобы перемещаться используй кнопки ВЛЕВО и ВПРАВО.");

            // Values may carry Unity rich-text tags such as <b> and <color=...>. The Russian line
            // wraps the same button letters in the same tags, so the tags must survive any edit to
            // either translation.
            languageEn.SetValue("dialog 0 0 10", "Use button <b><color=#3581A0>X</color></b>  for numerous attacks and button <b><color=#AA9540>Y</color></b>  to perform special attack.");
            languageRu.SetValue("dialog 0 0 10", "Используй кнопку <b><color=#3581A0>X</color></b>  для проведения серии атак и кнопку <b><color=#AA9540>Y</color></b>  для совершения специальной атаки.");

            languageEn.SetValue("dialog 0 0 11", "Try it in action.");
            languageRu.SetValue("dialog 0 0 11", "Попробуй это в действии.");

            languageEn.SetValue("dialog 0 1 0", "Button <b><color=#4C9649>A</color></b> is responsible for a jump and button <b><color=#99182B>B</color></b> - for shooting.");
            languageRu.SetValue("dialog 0 1 0", "Кнопка <b><color=#4C9649>A</color></b> отвечает за прыжок и кнопка <b><color=#99182B>B</color></b> - за стрельбу.");

            languageEn.SetValue("dialog 0 1 1", "You can attack and shoot in the air, surely try it.");
            languageRu.SetValue("dialog 0 1 1", "В воздухе можно атаковать и стрелять, обязательно попробуй.");

            // The \n splits this hint into two lines in both languages, and the button tag is
            // repeated exactly as in the earlier entries.
            languageEn.SetValue("dialog 0 2 0", "You can shreding to pieces everybody around but sometimes it's necessary to dodge.\nTo perform this hold LEFT or RIGHT and quickly tap a jump twice (<b><color=#4C9649>A</color></b> х2).");
            languageRu.SetValue("dialog 0 2 0", "Ты можешь кромсать всех налево и направо, но иногда нужно и уклоняться.\nДля этого удерживай ВЛЕВО или ВПРАВО и быстро дважды нажми прыжок (<b><color=#4C9649>A</color></b> х2).");

            // Groups whose middle token is "e" are key runs separate from the "0", "1" and "2"
            // groups with the same first number. "dialog 0 e 0" does not continue the numbering of
            // "dialog 0 2 0".
            languageEn.SetValue("dialog 0 e 0", "I knew that you will handle with it! it's a sheer pleasure to watching you in a fight!");
            languageRu.SetValue("dialog 0 e 0", "Я знала, что ты справишься! Наблюдать за тобой в бою истинное удовольствие!");

            languageEn.SetValue("dialog 0 e 1", "Well... Obviously she's my fan. I thought that demons will be the only ones inconveniencing me.");
            languageRu.SetValue("dialog 0 e 1", "Мда... Похоже она моя фанатка. Я думал только демоны будут доставлять мне неудобства.");

            // The first numbers of the dialog groups are not contiguous: after 1 come 3, 4 and 6.
            // No entry exists for keys such as "dialog 2 0 0", so code stepping through first
            // numbers cannot assume that each one has text.
            languageEn.SetValue("dialog 1 0 0", "Hi again Kyle! I also will tell you about demons whom you will face with and how is better to slay them.");
            languageRu.SetValue("dialog 1 0 0", "Снова привет, Кайл! Я также буду рассказывать тебе о демонах, с которыми ты будешь сталкиваться и как с ними лучше бороться.");

            languageEn.SetValue("dialog 1 0 1", "Whole my life I spend in the League practicing everyday!");
            languageRu.SetValue("dialog 1 0 1", "Я всю жизнь провел в Лиге и каждый день тренировался!");

            languageEn.SetValue("dialog 1 0 2", "Right but you learned a martial art.");
            languageRu.SetValue("dialog 1 0 2", "Да, но ты учился боевому искусству.");

            languageEn.SetValue("dialog 1 0 3", "You supose that I am not able to do something else?");
            languageRu.SetValue("dialog 1 0 3", "Ты считаешь, что кроме этого я ничего не умею?");

            languageEn.SetValue("dialog 1 0 4", "No, no, no. I just want to be usefull :)");
            languageRu.SetValue("dialog 1 0 4", "Нет, нет. Я просто хочу быть полезной :)");

            languageEn.SetValue("dialog 1 0 5", "We are wasting a time. Tell.");
            languageRu.SetValue("dialog 1 0 5", "Мы теряем время, рассказывай.");

            languageEn.SetValue("dialog 1 0 6", "This is an ordinary demon. They don't pose any threat... so far they aren't too much :)");
            languageRu.SetValue("dialog 1 0 6", "Перед тобой самый простой демон. Они не предоставляют особой угрозы... пока их мало :)");

            languageEn.SetValue("dialog 1 0 7", "Piece of cake, watch this!");
            languageRu.SetValue("dialog 1 0 7", "Для меня это проще простого, смотри!");

            languageEn.SetValue("dialog 1 e 0", "I told you so - piece of cake!");
            languageRu.SetValue("dialog 1 e 0", "Я же говорил - проще простого!");

            languageEn.SetValue("dialog 1 e 1", "Bravo! But don't put on airs :)");
            languageRu.SetValue("dialog 1 e 1", "Браво! Но только не зазнавайся :)");

            // Group 3 has only an "e" run, so there is no "dialog 3 0 0" entry.
            languageEn.SetValue("dialog 3 e 0", "Hello, this is me, Lily :) Don't forget that the scored experience points can be used for upgrading weapon and skills.");
            languageRu.SetValue("dialog 3 e 0", "Привет, это я, Лили :) Не забывай, что заработанные очки опыта можно использовать для прокачки оружия и способностей.");

            languageEn.SetValue("dialog 3 e 1", "It can be performed on the level selecting screen by taping the appropriate button.");
            languageRu.SetValue("dialog 3 e 1", "Сделать это можно на экране выбора уровня нажав на соответствующую кнопку.");

            languageEn.SetValue("dialog 3 e 2", "Ok, I will keep it in mind.");
            languageRu.SetValue("dialog 3 e 2", "Хорошо, я учту это.");


            languageEn.SetValue("dialog 4 0 0", "Hello! Glad to have contact with you again :)");
            languageRu.SetValue("dialog 4 0 0", "Привет! Рада снова выйти на связь :)");

            languageEn.SetValue("dialog 4 0 1", "Close to the point, please.");
            languageRu.SetValue("dialog 4 0 1", "Ближе к делу, пожалуйста.");

            languageEn.SetValue("dialog 4 0 2", "Yes sure. This is flying demon. Be careful with him, he is nimble and has a cannon. Try to deal with him primarily.");
            languageRu.SetValue("dialog 4 0 2", "Да, конечно. Это летающий демон. Будь с ним аккуратнее, он шустрый и имеет пушку. Постарайся расправляться с такими в первую очередь.");

            languageEn.SetValue("dialog 4 0 3", "Thanks for information.");
            languageRu.SetValue("dialog 4 0 3", "Спасибо за информацию.");

            languageEn.SetValue("dialog 4 0 4", "Recommend to use pistols against him.");
            languageRu.SetValue("dialog 4 0 4", "Рекомендую использовать против него пистолеты.");

            languageEn.SetValue("dialog 4 0 5", "I can handle myself.");
            languageRu.SetValue("dialog 4 0 5", "Я сам разберусь.");

            languageEn.SetValue("dialog 6 0 0", "Hi, how are you?");
            languageRu.SetValue("dialog 6 0 0", "Привет, как дела?");

            languageEn.SetValue("dialog 6 0 1", "Good, smashing demons. Do you have some news?");
            languageRu.SetValue("dialog 6 0 1", "Хорошо, бью демонов. У тебя есть какие-то новости?");

            languageEn.SetValue("dialog 6 0 2", "Not really. More and more demons coming, fighters of the League are barely handling with invasion.");
            languageRu.SetValue("dialog 6 0 2", "Да особо нет. Демонов все больше, бойцы Лиги еле справляются с нашествием.");

            languageEn.SetValue("dialog 6 0 3", "Don't worry, for whole history of the planet there was a set of invasions and all have been stopped. And this time we will!");
            languageRu.SetValue("dialog 6 0 3", "Не волнуйся, за всю историю планеты было множество нашествий и все были остановлены. И в этот раз остановим!");

            languageEn.SetValue("dialog 6 0 4", "Ok, I trust you :)");
            languageRu.SetValue("dialog 6 0 4", "Хорошо, я верю тебе :)");

            languageEn.SetValue("dialog 6 0 5", "Demons are waiting for me, cya!");
            languageRu.SetValue("dialog 6 0 5", "Меня ждут демоны, до связи!");

            languageEn.SetValue("dialog 8 0 0", "If you want to kill flying demon quickly, you can use the attack in air instead of shooting.");
            languageRu.SetValue("dialog 8 0 0", "Если нужно быстро убить летающего демона, ты можешь использовать атаку в прыжке вместо стрельбы.");

            languageEn.SetValue("dialog 8 0 1", "And also don't forget to evade enemies, LEFT or RIGHT + <b><color=#4C9649>A</color></b> х2.");
            languageRu.SetValue("dialog 8 0 1", "Так же не забывай уклоняться от врагов, ВЛЕВО или ВПРАВО + <b><color=#4C9649>A</color></b> х2.");
            
            // The same English and Russian sentence appears under several keys ("dialog 4 0 3",
            // "dialog 8 0 2", "dialog 19 0 4"). Each is its own entry, so editing one leaves the
            // others unchanged.
            languageEn.SetValue("dialog 8 0 2", "Thanks for information.");
            languageRu.SetValue("dialog 8 0 2", "Спасибо за информацию.");

            languageEn.SetValue("dialog 9 0 0", "Hi Kyle! It's me Lily :) Happy to talk to you again :)");
            languageRu.SetValue("dialog 9 0 0", "Привет, Кайл! Это я, Лили :) Рада снова связаться с тобой :)");

            languageEn.SetValue("dialog 9 0 1", "I'm on cloud nine too");
            languageRu.SetValue("dialog 9 0 1", "Я тоже на седьмом небе от счастья.");

            languageEn.SetValue("dialog 9 0 2", "Enough to needle, I'm trying to help you :(");
            languageRu.SetValue("dialog 9 0 2", "Перестань язвить, я же помогаю тебе :(");

            languageEn.SetValue("dialog 9 0 3", "Sorry, I am listening.");
            languageRu.SetValue("dialog 9 0 3", "Извини, я тебя слушаю.");

            languageEn.SetValue("dialog 9 0 4", "Pay attention to this little and lovely monster. Even though he is small but can cause big problems.");
            languageRu.SetValue("dialog 9 0 4", "Обрати внимание на этого маленького и милого монстра. Он хоть и небольшого размера, но может доставить большие проблемы.");

            languageEn.SetValue("dialog 9 0 5", "If he jumps on you then click rapidly the attack button <b><color=#3581A0>X</color></b>  to throw him off.");
            languageRu.SetValue("dialog 9 0 5", "Если он на тебя запрыгнет, то быстро нажимай кнопку атаки <b><color=#3581A0>X</color></b>  чтобы сбросить его.");

            languageEn.SetValue("dialog 9 0 6", "Ok, thanks.");
            languageRu.SetValue("dialog 9 0 6", "Ок, спасибо.");

            languageEn.SetValue("dialog 9 e 0", "It seems to me we're becoming a nice team!");
            languageRu.SetValue("dialog 9 e 0", "Мне кажеться из нас получается отличная команда!");

            languageEn.SetValue("dialog 9 e 1", "I am a brain of the team and you are muscles :)");
            languageRu.SetValue("dialog 9 e 1", "Я - мозг команды, а ты - мускулы :)");

            languageEn.SetValue("dialog 9 e 2", "Why exactly SHE was attached to me?!");
            languageRu.SetValue("dialog 9 e 2", "Вот почему именно ЕЕ приставили ко мне?!");

            languageEn.SetValue("dialog 10 0 0", "It's me again :) Want to remind, to earn a high combat style rating it is necessary to use various attacks and combinations.");
            languageRu.SetValue("dialog 10 0 0", "Это снова я :) Хотела напомнить, чтобы заработать высокий рейтинг стиля нужно использовать разнообразные приемы и комбинации.");

            languageEn.SetValue("dialog 10 0 1", "Gotcha.");
            languageRu.SetValue("dialog 10 0 1", "Понял.");

            languageEn.SetValue("dialog 12 0 0", "Hello, it's Lily!");
            languageRu.SetValue("dialog 12 0 0", "Привет, это Лили!");

            languageEn.SetValue("dialog 12 0 1", "Hi.");
            languageRu.SetValue("dialog 12 0 1", "Привет.");

            languageEn.SetValue("dialog 12 0 2", "How are you? Maybe you need something to be requested from the League?");
            languageRu.SetValue("dialog 12 0 2", "Как дела? Может что-нибудь нужно для тебя запросить у Лиги?");

            languageEn.SetValue("dialog 12 0 3", "Portable jacuzzi would be great.");
            languageRu.SetValue("dialog 12 0 3", "Передвижное джакузи не помешало бы.");

            languageEn.SetValue("dialog 12 0 4", "I am serious!");
            languageRu.SetValue("dialog 12 0 4", "Ну я серьезно!");

            languageEn.SetValue("dialog 12 0 5", "It's all right, don't need anything.");
            languageRu.SetValue("dialog 12 0 5", "Да все в порядке, мне ничего не нужно.");

            languageEn.SetValue("dialog 12 0 6", "Ok, good luck then :)");
            languageRu.SetValue("dialog 12 0 6", "Хорошо, тогда удачи тебе :)");

            languageEn.SetValue("dialog 12 0 7", "Thank you.");
            languageRu.SetValue("dialog 12 0 7", "Спасибо.");

            languageEn.SetValue("dialog 14 0 0", "Aaaarrghhh!  Worthless worm I will squash you on the ground!");
            languageRu.SetValue("dialog 14 0 0", "Аааарр!. Жалкий червяк, я размажу тебя по земле!");

            languageEn.SetValue("dialog 14 0 1", "Amazing! You have enough brain to connect more than two words in a row!");
            languageRu.SetValue("dialog 14 0 1", "Удивительно! У тебя хватает мозгов чтобы связать больше двух слов подряд!");

            languageEn.SetValue("dialog 14 0 2", "Impudent fool we will occupy your planet!");
            languageRu.SetValue("dialog 14 0 2", "Наглый глупец, мы захватим вашу планету!");

            languageEn.SetValue("dialog 14 0 3", "Try to knock me down first!");
            languageRu.SetValue("dialog 14 0 3", "Сначала одолей меня!");

            languageEn.SetValue("dialog 14 0 4", "Prepare to die! Ha-Ha-Ha!");
            languageRu.SetValue("dialog 14 0 4", "Приготовься умереть! Ха-ха-ха!");

            languageEn.SetValue("dialog 14 e 0", "We talked more than fought.");
            languageRu.SetValue("dialog 14 e 0", "Мы больше разговаривали, чем боролись.");

            languageEn.SetValue("dialog 15 0 0", "Hi! Whole League is hooting how you've delt with the stone giant :)");
            languageRu.SetValue("dialog 15 0 0", "Привет! Вся Лига гудит о том, как ты расправился с каменным гигантом :)");

            languageEn.SetValue("dialog 15 0 1", "Many of dispatchers girls wanted to work with you but I say to them that you are already busy by me!");
            languageRu.SetValue("dialog 15 0 1", "Многие девченки диспетчеры захотели работать с тобой, но я всем говорю, что ты уже занят мной!");

            languageEn.SetValue("dialog 15 0 2", "Yeah, it's not so easy to get rid of you :)");
            languageRu.SetValue("dialog 15 0 2", "Да, от тебя так просто не избавишься :)");

            languageEn.SetValue("dialog 15 0 3", "I know you don't like idle talk so closer to the case.");
            languageRu.SetValue("dialog 15 0 3", "Я знаю, что ты не любишь болтовни, так что давай по делу.");

            languageEn.SetValue("dialog 15 0 4", "You haven't met this demon yet. He is not so danger but has a shield, which needs to be crushed before entering fight.");
            languageRu.SetValue("dialog 15 0 4", "Этого демона ты еще не встречал. Он не слишком опасен, но имеет щит, который необходимо разбить, прежде чем вступать в борьбу.");

            languageEn.SetValue("dialog 15 0 5", "Got it, thanks!");
            languageRu.SetValue("dialog 15 0 5", "Понял, спасибо!");

            languageEn.SetValue("dialog 19 0 0", "Hello Kyle!");
            languageRu.SetValue("dialog 19 0 0", "Привет, Кайл!");

            languageEn.SetValue("dialog 19 0 1", "Hello Lily.");
            languageRu.SetValue("dialog 19 0 1", "Привет Лили.");

            languageEn.SetValue("dialog 19 0 2", "You've called me by name? I'm very pleased :) Sorry, I have distracted from the business.");
            languageRu.SetValue("dialog 19 0 2", "Ты назвал меня по имени? Мне очень приятно :) Извини, я отвлеклась от дела.");

            languageEn.SetValue("dialog 19 0 3", "These nasty plants meet in increasing frequency. They are harmless but prevent your movement.");
            languageRu.SetValue("dialog 19 0 3", "Эти мерзкие растения встречаются все чаще и чаще. Они безобидные, но мешают передвижению.");

            languageEn.SetValue("dialog 19 0 4", "Thanks for information.");
            languageRu.SetValue("dialog 19 0 4", "Спасибо за информацию.");

            languageEn.SetValue("dialog 22 0 0", "Hey Kyle, I remember that the League of Defenders teaches to use an accumulated adrenaline to concentrate your energy and move very fast.");
            languageRu.SetValue("dialog 22 0 0", "Слушай, Кайл, мне помниться, что в Лиге Защитников учат использовать накопившийся адреналин, чтобы концентрировать свою энергию и двигаться очень быстро.");

            languageEn.SetValue("dialog 22 0 1", "But only few ones can do it. Can you do?");
            languageRu.SetValue("dialog 22 0 1", "Но далеко не у всех это получается. А ты это умеешь?");

            languageEn.SetValue("dialog 22 0 2", "I can anything!");
            languageRu.SetValue("dialog 22 0 2", "Я все умею!");

            // This line uses another button tag. As with the others, the Russian line wraps the
            // same letter in the same tags, and the space before the closing period is kept in
            // both values.
            languageEn.SetValue("dialog 22 0 3", "Then try to speed up by using button <b><color=#999941>E</color></b> .");
            languageRu.SetValue("dialog 22 0 3", "Тогда попробуй ускориться с помощью кнопки <b><color=#999941>E</color></b> .");

            languageEn.SetValue("dialog 22 0 4", "Ok, watch this!");
            languageRu.SetValue("dialog 22 0 4", "Ок, смотри!");

            languageEn.SetValue("dialog 24 0 0", "This is me again. This is small but nasty kind of a demon.");
            languageRu.SetValue("dialog 24 0 0", "Это снова я. Перед тобой маленький, но противный вид демона.");

            languageEn.SetValue("dialog 24 0 1", "Besides annoying buzzing he can attack with his blades. He has rather big speed, so be carefull.");
            languageRu.SetValue("dialog 24 0 1", "Помимо надоедливого жужжания он может атаковать своими лезвиями. У него немаленькая скорость, так что будь осторожнее.");

            languageEn.SetValue("dialog 24 0 2", "Hello, I've got it.");
            languageRu.SetValue("dialog 24 0 2", "Привет, я понял.");

            languageEn.SetValue("dialog 29 0 0", "Either you will move aside or you will meet your death!");
            languageRu.SetValue("dialog 29 0 0", "Лучше уйди по-хорошему, а не то тебе придется встретить свою смерть!");

            languageEn.SetValue("dialog 29 0 1", "Though you'll die anyway when we conquer the planet, ha-ha-ha!");
            languageRu.SetValue("dialog 29 0 1", "Хотя ты все равно погибнешь, когда мы захватим планету, ха-ха-ха!");

            languageEn.SetValue("dialog 29 0 2", "This time got more cleverly, will see whether is stronger.");
            languageRu.SetValue("dialog 29 0 2", "В этот раз попался поумнее, посмотрим сильнее ли.");

            languageEn.SetValue("dialog 29 0 3", "I will get rid of you with pleasure!");
            languageRu.SetValue("dialog 29 0 3", "Я с удовольствием избавлюсь от тебя!");

            languageEn.SetValue("dialog 29 0 4", "We will see that :)");
            languageRu.SetValue("dialog 29 0 4", "Это мы еще посмотрим :)");

            languageEn.SetValue("dialog 29 e 0", "Even my grandma punched me harder!");
            languageRu.SetValue("dialog 29 e 0", "Меня бабушка в детстве и то сильнее била!");

            languageEn.SetValue("dialog 30 0 0", "Knock-knock, this is Lily :) You are not stopping to surpise me! How cool you've defeated that boss, you are definitely the best disciple of the League!");
            languageRu.SetValue("dialog 30 0 0", "Тук-тук, это Лили :) Ты не перестаешь меня удивлять! Ты так круто одолел босса, не зря ты лучший ученик Лиги!");

            languageEn.SetValue("dialog 30 0 1", "Thank you, it was not so hard for me!");
            languageRu.SetValue("dialog 30 0 1", "Спасибо, для меня это было не сложно!");

            languageEn.SetValue("dialog 30 0 2", "For your achievements the League has decided to give you a new weapon - the Hammer.");
            languageRu.SetValue("dialog 30 0 2", "За твои заслуги Лига решила выдать тебе новое оружие - Молот.");

            languageEn.SetValue("dialog 30 0 3", "Hammer is slow but powerfull weapon.");
            languageRu.SetValue("dialog 30 0 3", "Молот - медленное, но мощное оружие.");

            languageEn.SetValue("dialog 30 0 4", "Great, can't wait to try it in combat!");
            languageRu.SetValue("dialog 30 0 4", "Отлично, мне уже нетерпится опробовать его!");

            // This line names the buttons UP and DOWN in plain text. Unlike LEFT and RIGHT, these
            // words have no keys of their own above, so they exist only inside this sentence.
            languageEn.SetValue("dialog 30 0 5", "Any moment you can switch from one weapon to another using buttons UP and DOWN.");
            languageRu.SetValue("dialog 30 0 5", "Ты можешь в любое время переключаться с одного оружия на другое используя кнопки ВВЕРХ и ВНИЗ.");

            languageEn.SetValue("dialog 30 0 6", "Ok. Now demons have no chances at all!");
            languageRu.SetValue("dialog 30 0 6", "Понял. Теперь у демонов нет шансов!");

            // A "2" middle token appears here with no "dialog 30 1" run, so the middle tokens
            // within a group are not contiguous either.
            languageEn.SetValue("dialog 30 2 0", "Try to switch weapons more often and combine attacks for more efficiency.");
            languageRu.SetValue("dialog 30 2 0", "Старайся чаще переключать оружие и комбинируй удары для большей эффективности.");

            languageEn.SetValue("dialog 30 2 1", "Thank you but I know how to deal with weapon :)");
            languageRu.SetValue("dialog 30 2 1", "Спасибо, но я знаю как обращаться с оружием :)");

            languageEn.SetValue("dialog 30 2 2", "Ok then I'm not distracting more :)");
            languageRu.SetValue("dialog 30 2 2", "Хорошо, тогда больше не отвлекаю :)");

            languageEn.SetValue("dialog 34 0 0", "Hello! I've found the new demon here and decided to tell you about him.");
            languageRu.SetValue("dialog 34 0 0", "Привет! Я тут обнаружила нового демона и решила рассказать тебе о нём.");

            languageEn.SetValue("dialog 34 0 1", "Ok maybe this one can cause some threat for me :)");
            languageRu.SetValue("dialog 34 0 1", "Давай, может этот будет представлять хоть какую-нибудь угрозу для меня :)");

            languageEn.SetValue("dialog 34 0 2", "Pay attention that demon has a red shield so it can be broken only by hammer.");
            languageRu.SetValue("dialog 34 0 2", "Обрати внимание, что у демона щит красного цвета, его можно разбить только молотом.");

            languageEn.SetValue("dialog 34 0 3", "Ok, I'll try it!");
            languageRu.SetValue("dialog 34 0 3", "Хорошо, попробуем!");

            languageEn.SetValue("dialog 36 0 0", "Are you there? Communication antenna is located behind of you. Demons have become smarter from the moment of last invasion and now destroy antennas.");
            languageRu.SetValue("dialog 36 0 0", "Ты тут? За тобой расположена антена связи. Демоны поумнели с момента прошлого вторжения и теперь разрушают антены.");

            languageEn.SetValue("dialog 36 0 1", "If they will destroy them then we won't be able to communicate :( And it will be more difficult to coordinate the actions for the League of course :)");
            languageRu.SetValue("dialog 36 0 1", "Если они их уничтожат, то мы не сможем с тобой общаться :( Ну и Лиге будет сложнее координировать свои действия :)");

            languageEn.SetValue("dialog 36 0 2", "Therefore you should defend it in any way.");
            languageRu.SetValue("dialog 36 0 2", "Поэтому оберегай их всеми способами.");

            languageEn.SetValue("dialog 36 0 3", "Won't be able to communicate? You know I think I cannot defend it. Just kidding :) I will try my best.");
            languageRu.SetValue("dialog 36 0 3", "Не сможем общаться? Ты знаешь, у меня, наверно, не получиться их защитить. Шучу :) Я сделаю все, что смогу.");

            languageEn.SetValue("dialog 36 0 4", "Ok, good luck :)");
            // "dialog 36 0 4" and "dialog 12 0 6" share the same Russian value but have different
            // English values. Identical text in one language does not mean identical text in the
            // other.
            languageRu.SetValue("dialog 36 0 4", "Хорошо, тогда удачи тебе :)");

            languageEn.SetValue("dialog 36 0 5", "Thank you.");
            languageRu.SetValue("dialog 36 0 5", "Спасибо.");

            languageEn.SetValue("dialog 39 0 0", "Oh my god, he is so huge :О This one won't stop easily!");
            languageRu.SetValue("dialog 39 0 0", "О боже мой, какой же он здоровый :О Такой просто так не остановиться!");

            languageEn.SetValue("dialog 39 0 1", "You know it is a shame to confess but even me feel rum from his look!");
            languageRu.SetValue("dialog 39 0 1", "Ты знаешь, это стыдно признавать, но даже мне немного не по себе от его вида!");

            languageEn.SetValue("dialog 39 0 2", "Try to get rid from such as soon as possible, ok?");
            languageRu.SetValue("dialog 39 0 2", "Постарайся избавляться от таких как можно быстрее, хорошо?");

            languageEn.SetValue("dialog 39 0 3", "Surely!");
            languageRu.SetValue("dialog 39 0 3", "Обязательно!");

            languageEn.SetValue("dialog 44 0 0", "Oh! You have so many limbs, probably you are drummer!.");
            languageRu.SetValue("dialog 44 0 0", "О! У тебя столько конечностей, ты наверняка барабанщик!.");

            languageEn.SetValue("dialog 44 0 1", "I have no time for worthless talks. I would be played with you but I am hurry so I'll kill you fast.");
            languageRu.SetValue("dialog 44 0 1", "У меня нет времени на бесполезные разговоры. Я бы поигрался с тобой, но я спешу, так что убью тебя быстро.");

            languageEn.SetValue("dialog 44 0 2", "Ok, but i have some wish - drum something hot before fight :D");
            languageRu.SetValue("dialog 44 0 2", "Хорошо, но у меня одна просьба - отбарабань что-нибудь зажигательное перед боем :D");

            languageEn.SetValue("dialog 44 0 3", "How dare you mess around with me!. You will die very painful death!");
            languageRu.SetValue("dialog 44 0 3", "Да как ты смеешь смеятся надо мной! Ты умрешь очень мучительной смертью!");

            languageEn.SetValue("dialog 44 0 4", "I am not afraid of you, I play guitar a little :)");
            languageRu.SetValue("dialog 44 0 4", "Я тебя не боюсь, я немного умею играть на гитаре :)");

            languageEn.SetValue("dialog 44 e 0", "As a drummer he sucks, I wouldn't take such one to the band :)");
            languageRu.SetValue("dialog 44 e 0", "Барабаншик из него некудышный, я бы такого в группу не взял :)");

            languageEn.SetValue("dialog 45 0 0", "Hello Kyle :) I was so worried about you when you battled against the multiarmed saw-demon! But you've made it as always :)");
            languageRu.SetValue("dialog 45 0 0", "Привет Кайл :) Я так за тебя переживала когда ты сражался с многоруким демоном-пилой! Но ты, как всегда, справился :)");

            languageEn.SetValue("dialog 45 0 1", "I dedicate this victory to you ;)");
            languageRu.SetValue("dialog 45 0 1", "Я посвящаю эту победу тебе ;)");

            languageEn.SetValue("dialog 45 0 2", "Thank you, so pleasent! But closer to the case. This stone demon can be hit only by hammer.");
            languageRu.SetValue("dialog 45 0 2", "Спасибо, так приятно! Но буду по делу. Этого каменного демона можно одолеть только молотом.");

            languageEn.SetValue("dialog 45 0 3", "Thanks you, will keep it in mind.");
            languageRu.SetValue("dialog 45 0 3", "Спасибо, принял к сведению.");

            languageEn.SetValue("dialog 49 0 0", "This is me again :) There are more and more demons and the League of Defenders decided to help little bit.");
            languageRu.SetValue("dialog 49 0 0", "Это снова я :) Демонов все больше и Лига Защитников решила немного помочь.");

            languageEn.SetValue("dialog 49 0 1", "Now you will find first aid kits on your way which can restore you some health.");
            languageRu.SetValue("dialog 49 0 1", "По пути теперь ты будешь находить аптечки, которые смогут поправить твое здоровье.");

            languageEn.SetValue("dialog 49 0 2", "Great! I mean I'll handle without it, but just in case");
            languageRu.SetValue("dialog 49 0 2", "Отлично! Точнее я и без них обойдусь, но вдруг пригодятся.");

            languageEn.SetValue("dialog 54 0 0", "Hi Kyle! How is going?");
            languageRu.SetValue("dialog 54 0 0", "Привет Кайл! Как твои дела?");

            languageEn.SetValue("dialog 54 0 1", "Great! Having fun fully :)");
            languageRu.SetValue("dialog 54 0 1", "Отлично! Развлекаюсь по полной программе :)");

            languageEn.SetValue("dialog 54 0 2", "Glad to hear that :) Allow me to acquaint you with the new demon. He has a cannon behind his back so he attacks from the distance.");
            languageRu.SetValue("dialog 54 0 2", "Рада это слышать :) Позволь мне познакомить тебя с новым демоном. У него за спиной пушка, так что он атакует с расстояния.");

            languageEn.SetValue("dialog 54 0 3", "So i need to get closer to him.");
            languageRu.SetValue("dialog 54 0 3", "Значит нужно подобраться к нему поближе.");

            languageEn.SetValue("dialog 54 0 4", "Right. Good luck then!");
            languageRu.SetValue("dialog 54 0 4", "Все верно. Тогда удачи!");

            languageEn.SetValue("dialog 54 0 5", "Thank you!");
            languageRu.SetValue("dialog 54 0 5", "Благодарю!");

            languageEn.SetValue("dialog 59 0 0", "Are demons already sending an old men to the fight? It must be things aren't going so well!");
            languageRu.SetValue("dialog 59 0 0", "Демоны уже и пенсионеров в бой отправляют? Наверно дела совсем плохи!");

            languageEn.SetValue("dialog 59 0 1", "Very funny! But I will laugh after the fight!");
            languageRu.SetValue("dialog 59 0 1", "Очень смешно! Но смеятся после боя буду я!");

            languageEn.SetValue("dialog 59 0 2", "Apologize for ignorance. Let me carry you out across the street?");
            languageRu.SetValue("dialog 59 0 2", "Простите за невежество. Позвольте я Вас переведу через дорогу?");
            

            languageEn.SetValue("dialog 59 0 3", "ENOUGH!!! My magic will force you to shut up once for all!");
            languageRu.SetValue("dialog 59 0 3", "ДОВОЛЬНО!!! Моя магия заставить тебя УМОЛКНУТЬ НАВСЕГДА!");

            languageEn.SetValue("dialog 59 0 4", "I saw a lot of magicians, I doubt that you can impress me somehow :)");
            languageRu.SetValue("dialog 59 0 4", "Я видел много фокусников, врядли ты меня удивишь чем-либо :)");

            languageEn.SetValue("dialog 59 e 0", "You should learn something from David Blaine - that is a real street magic!");
            languageRu.SetValue("dialog 59 e 0", "Тебе стоило бы поучиться у Девида Блейна - вот это настоящая уличная магия!");

            languageEn.SetValue("dialog 60 0 0", "Are you online? I already heard legends about you :) Kyle - demons slayer! Were you afraid at least sometimes?");
            languageRu.SetValue("dialog 60 0 0", "Ты на связи? О тебе уже легенды ходят :) Кайл - убийца демонов! Тебе хоть иногда бывает страшно?");

            languageEn.SetValue("dialog 60 0 1", "Of course I am, when you don't contact with me a long of time ;)");
            languageRu.SetValue("dialog 60 0 1", "Конечно бывает, когда ты долго не выходишь на связь ;)");

            languageEn.SetValue("dialog 60 0 2", "Again your jokes :). For your courage the League rewarding you with a new weapon - Scythe.");
            languageRu.SetValue("dialog 60 0 2", "Снова твои шуточки :). За твое бесстрашие Лига Защитников награждает тебя новым оружием - Косой.");

            languageEn.SetValue("dialog 60 0 3", "Awesome! Now I'll check weapon in fight!");
            languageRu.SetValue("dialog 60 0 3", "О, круто! Сейчас посмотрим, как оружие в бою!");

            languageEn.SetValue("dialog 60 0 4", "Go ahead! And good luck :)");
            languageRu.SetValue("dialog 60 0 4", "Тогда вперед! И удачи тебе :)");

            languageEn.SetValue("dialog 60 0 5", "Thanks!");
            languageRu.SetValue("dialog 60 0 5", "Спасибо!");

            languageEn.SetValue("dialog 61 0 0", "Hi there! Everyday more and more demons coming. Here is some new.");
            languageRu.SetValue("dialog 61 0 0", "Привет! С каждым днем демонов становиться все больше и больше. Вот еще один новенький.");

            languageEn.SetValue("dialog 61 0 1", "Not so danger at first look but be careful.");
            languageRu.SetValue("dialog 61 0 1", "С виду не слишком опасен, но ты будь аккуратнее.");

            languageEn.SetValue("dialog 61 0 2", "Ok, don't worry :)");
            languageRu.SetValue("dialog 61 0 2", "Хорошо, не волнуся :)");

            languageEn.SetValue("dialog 64 0 0", "This is Lily, hello! And again a new demon. This time with wings!");
            languageRu.SetValue("dialog 64 0 0", "Это Лили, привет! И снова новый демон. В этот раз крылатый!");

            languageEn.SetValue("dialog 64 0 1", "I guess he is sensitive to scythe punches only :)");
            languageRu.SetValue("dialog 64 0 1", "У меня есть предположение, что он уязвим только к ударам косы :)");

            languageEn.SetValue("dialog 64 0 2", "Thanks for information. Will find which weapon is the most suitable for him!");
            languageRu.SetValue("dialog 64 0 2", "Cпасибо за информацию. Сейчас попробуем, чем его лучше бить!");

            languageEn.SetValue("dialog 69 0 0", "Hi Kyle! Don't you get tired of fight?");
            languageRu.SetValue("dialog 69 0 0", "Привет Кайл! Не устал еще сражаться?");

            // Group "dialog 69 0" runs to index 11, the longest alongside "dialog 0 0" and "dialog
            // 74 e". Code stepping through a group has to stop at the first index without an entry
            // rather than at a fixed count.
            languageEn.SetValue("dialog 69 0 1", "Certainly not! More than a thought that as soon this will ends sooner we can meet each other warms me up.");
            languageRu.SetValue("dialog 69 0 1", "Конечно нет! Тем более меня мотивирует мысль о том, что чем быстрее это все закончиться, тем скорее мы сможем увидеться.");

            languageEn.SetValue("dialog 69 0 2", "Are you kidding this way?");
            languageRu.SetValue("dialog 69 0 2", "Это ты так шутишь?");

            languageEn.SetValue("dialog 69 0 3", "No, I am serious. We are talking all the time by radio. I think it's time to talk in real :)");
            languageRu.SetValue("dialog 69 0 3", "Нет, я серьезно. Мы все время общаемся по рации, пора уже и вживую :)");

            languageEn.SetValue("dialog 69 0 4", "Are you asking me for a date?");
            languageRu.SetValue("dialog 69 0 4", "То есть ты зовешь меня на свидание?");

            languageEn.SetValue("dialog 69 0 5", "I haven't meant it, but it could be said that way :)");
            languageRu.SetValue("dialog 69 0 5", "Я не это имел ввиду, но можно и так сказать :)");

            languageEn.SetValue("dialog 69 0 6", "Ok, we have a deal :) Oh yeah, almost forget. One more new demon.");
            languageRu.SetValue("dialog 69 0 6", "Ок, договорились :) Ах да, чуть не забыла. Еще один новый демон.");

            languageEn.SetValue("dialog 69 0 7", "He is arounded with aura, wich sensible to scythe. Without aura you can defeat him with any weapon.");
            languageRu.SetValue("dialog 69 0 7", "Он окружен аурой, которая уязвима только к косе. Без ауры его можно одолеть любым оружием.");

            languageEn.SetValue("dialog 69 0 8", "Copy that. Thanks for usefull information.");
            languageRu.SetValue("dialog 69 0 8", "Понятно. Спасибо за полезную информацию.");

            languageEn.SetValue("dialog 69 0 9", "Interesting where we'll go when meet each other?");
            languageRu.SetValue("dialog 69 0 9", "Интересно, а куда мы пойдем, когда увидимся?");

            languageEn.SetValue("dialog 69 0 10", "Ummm.. think about it meantime I'll fighting with a demon, ok?");
            languageRu.SetValue("dialog 69 0 10", "Эммм.. Ты пока подумай куда, а я расправлюсь с демоном, хорошо?");

            languageEn.SetValue("dialog 69 0 11", "Sure :)");
            languageRu.SetValue("dialog 69 0 11", "Конечно :)");

            languageEn.SetValue("dialog 74 0 0", "You shall not defeat me, worthless worm!");
            languageRu.SetValue("dialog 74 0 0", "Тебя меня не одолеть, жалкий червяк!");

            // "... ... ..." is the value of several keys in both languages. It is ordinary text,
            // and Sl treats it like any other value.
            languageEn.SetValue("dialog 74 0 1", "... ... ...");
            languageRu.SetValue("dialog 74 0 1", "... ... ...");

            languageEn.SetValue("dialog 74 0 2", "Probably you can't talk? It's a pity, I've prepeared a lot of mockeries :)");
            languageRu.SetValue("dialog 74 0 2", "Ты, наверно, не умеешь говорить? Очень жаль, я уже придумал много колкостей :)");

            languageEn.SetValue("dialog 74 0 3", "... ... ...");
            languageRu.SetValue("dialog 74 0 3", "... ... ...");

            languageEn.SetValue("dialog 74 0 4", "Ok, to the point!");
            languageRu.SetValue("dialog 74 0 4", "Ладно, к делу!");

            languageEn.SetValue("dialog 74 e 0", "It was too easy.");
            languageRu.SetValue("dialog 74 e 0", "Это было уж слишком просто.");

            languageEn.SetValue("dialog 74 e 1", "Aha-ha-ha!");
            languageRu.SetValue("dialog 74 e 1", "Ха-ха-ха!");

            languageEn.SetValue("dialog 74 e 2", "Who the hell are you?");
            languageRu.SetValue("dialog 74 e 2", "Ты кто такой?");

            languageEn.SetValue("dialog 74 e 3", "I am the last thing you will see in your life! And I am those who will vanquish your miserable planet!");
            languageRu.SetValue("dialog 74 e 3", "Я - последнее, что ты увидишь в своей жизни! И я тот, кто захватит твою жалкую планету!");

            languageEn.SetValue("dialog 74 e 4", "Sure you are creepy but I've seen more terrifying :)");
            languageRu.SetValue("dialog 74 e 4", "Ты, конечно, страшный, но я видел и пострашнее :)");

            languageEn.SetValue("dialog 74 e 5", "Foolish, while you were distracted by my henchmen I have taken away from you something you care!");
            languageRu.SetValue("dialog 74 e 5", "Глупец, пока ты отвлекался на моих приспешников, я отнял у тебя то, что тебе дорого!");

            languageEn.SetValue("dialog 74 e 6", "I doubt you could find my comics collection :)");
            languageRu.SetValue("dialog 74 e 6", "Врядли ты смог найти мою коллекцию комиксов :)");

            languageEn.SetValue("dialog 74 e 7", "Kyle, they caught me and want to trap you to..");
            languageRu.SetValue("dialog 74 e 7", "Кайл, они схатили меня и хотят заманить тебя в..");

            languageEn.SetValue("dialog 74 e 8", "... ... ...");
            languageRu.SetValue("dialog 74 e 8", "... ... ...");

            languageEn.SetValue("dialog 74 e 9", "I will find you and then smash you down!!!");
            languageRu.SetValue("dialog 74 e 9", "Я тебя найду и тогда тебе несдобровать!!!");

            languageEn.SetValue("dialog 74 e 10", "I am not hiding at all. I am waiting for you impatiently to finish with you once and for all!");
            languageRu.SetValue("dialog 74 e 10", "А я и не прячусь, я жду тебя с нетерпением, чтобы покончить с тобой раз и навсегда!");

            languageEn.SetValue("dialog 74 e 11", "I won't make you to wait a long time!");
            languageRu.SetValue("dialog 74 e 11", "Я не заставлю себя долго ждать!");

            // A group can be as short as a single entry, as here and in "dialog 0 2 0" and several
            // "e" runs.
            languageEn.SetValue("dialog 75 0 0", "I will save you Lily! At any cost!");
            languageRu.SetValue("dialog 75 0 0", "Я обязательно спасу тебя, Лили! Во что бы то ни стало!");

            languageEn.SetValue("dialog 89 0 0", "Ha-Ha-Ha! Here you come to meet your death!");
            languageRu.SetValue("dialog 89 0 0", "Ха-ха-ха! Вот ты и пришел, чтобы встретить свою смерть!");

            languageEn.SetValue("dialog 89 0 1", "WHERE IS LILY?! If you did something with her I will..");
            languageRu.SetValue("dialog 89 0 1", "ГДЕ ЛИЛИ?! Если ты с ней что-нибудь сделал, то я..");

            languageEn.SetValue("dialog 89 0 2", "Forget about her! You will die anyway so will not meet her.");
            languageRu.SetValue("dialog 89 0 2", "Забудь про нее! Ты все равно умрешь и не увидишься с ней.");

            languageEn.SetValue("dialog 89 0 3", "I'll kill you, it will be fast, and then I'll make a scarecrow out of you and put at downtown and any passerby could throw stone to you or kick your demon's ass.");
            languageRu.SetValue("dialog 89 0 3", "После того, как я тебя убью, а это будет быстро, я сделаю из тебя чучело и поставлю на центральной площади,чтобы любой прохожий смог бросить камень в тебя или пнуть твою демонскую задницу.");

            languageEn.SetValue("dialog 89 0 4", "HOW DARE YOU, DIE WORM!!!");
            languageRu.SetValue("dialog 89 0 4", "ДА КАК ТЫ СМЕЕШЬ, НИЧТОЖЕСТВО! УМРИ ЖЕ!!!");

            languageEn.SetValue("dialog 89 e 0", "Kyle! I am so glad to see you instead of hearing! And thank you for rescuing me :)");
            languageRu.SetValue("dialog 89 e 0", "КАЙЛ! Я так рада тебя видеть, а не только слышать! И спасибо, что спас меня :)");

            languageEn.SetValue("dialog 89 e 1", "I couldn't act in other way, you always helped me. And I got used to you after all :)");
            languageRu.SetValue("dialog 89 e 1", "Я не мог по другому, ты мне всегда помогала. Да и привык я к тебе :)");

            languageEn.SetValue("dialog 89 e 2", "And by the way we are going to Pizzeria!");
            languageRu.SetValue("dialog 89 e 2", "И, кстати, мы идем в пиццерию!");

            languageEn.SetValue("dialog 89 e 3", "What do you mean?");
            languageRu.SetValue("dialog 89 e 3", "В смысле?");

            languageEn.SetValue("dialog 89 e 4", "You've asked me where we will go when meet each other. Here is my answer - Pizzerria. I am hell hungry :)");
            languageRu.SetValue("dialog 89 e 4", "Ты у меня спрашивала, куда мы пойдем, когда увидимся. Я отвечаю - в пиццерию. Я ужасно проголодался :)");

            languageEn.SetValue("dialog 89 e 5", "Cool, let's move on! :)");
            languageRu.SetValue("dialog 89 e 5", "Здорово, идем же! :)");

            // The closing text uses its own prefix, with keys "final dialog 0" to "final dialog 5"
            // forming one contiguous run like the "start dialog" entries.
            languageEn.SetValue("final dialog 0", "After Kyle has defeated the Main Demon the fighters of the League of Defenders still had work to do. It was necessary to find and destroy the remaining demons.");
            languageRu.SetValue("final dialog 0", "После того, как Кайл одолел Главного Демона, у воинов Лиги Защитников еще была работа. Нужно было найти и уничтожить оставшихся демонов.");

            languageEn.SetValue("final dialog 1", "There were a lot of demons, but eventually the planet was completely cleared of them.");
            languageRu.SetValue("final dialog 1", "Демонов было немало, но со временем планета была полностью очищена от них.");

            languageEn.SetValue("final dialog 2", "Kyle and Lily spent all the time together, they went through a lot and became closer.");
            languageRu.SetValue("final dialog 2", "Кайл и Лили все время проводили вместе, они через многое прошли и это их сблизило.");

            languageEn.SetValue("final dialog 3", "All rejoiced and celebrated the victory over the demons and hoped that there would be no more invasions.");
            languageRu.SetValue("final dialog 3", "Все ликовали и праздновали победу над демонами и надеялись, что больше не будет никаких вторжений.");

            languageEn.SetValue("final dialog 4", "And peaceful and prosperous life on the planet came again.");
            languageRu.SetValue("final dialog 4", "И снова на планете наступила мирная и процветающая жизнь.");

            // This is the last entry of the table. The static constructor fills both languages
            // completely before registering either one, so no lookup can observe a half-filled
            // language.
            languageEn.SetValue("final dialog 5", "THE END.");
            languageRu.SetValue("final dialog 5", "КОНЕЦ.");



            // Passing English to Init makes it the base and current language and registers it in
            // _languages. BaseLanguage is still null at this point, so the guard in Init lets this
            // call through, and every later Init call returns without effect.
            Init(languageEn);

            // Registering Russian after English leaves two entries in _languages. From here on,
            // ChangeLanguage("ru") and the parameterless ChangeLanguage can reach it.
            AddLanguage(languageRu);
        }

        /// <summary>
        /// Инициализация менеджера. Обязательный шаг! 
        /// Указание системы локализации, которая будет использоваться по умолчанию
        /// </summary>
        public static void Init(SlLanguage baseLanguage)
        {
            // The static constructor sets BaseLanguage before any outside caller can run this
            // method. Outside calls therefore stop here and cannot change the base language; only
            // the call from the static constructor gets past this check.
            if (BaseLanguage != null) return;

            BaseLanguage = baseLanguage;
            // Registration goes through AddLanguage. If a language with the same Id were already
            // registered, that existing object would stay in _languages while BaseLanguage and
            // CurrentLanguage still point at the argument.
            AddLanguage(BaseLanguage);
            // CurrentLanguage is set directly here, without going through ChangeLanguage, so
            // neither registered items nor LanguageChanged subscribers are told about this initial
            // choice.
            CurrentLanguage = BaseLanguage;
        }

        /// <summary>
        /// Занести язык в систему
        /// </summary>
        public static void AddLanguage(SlLanguage language)
        {
            // Ids are compared with the dictionary's ordinal comparer. A duplicate id is skipped
            // instead of letting Add throw ArgumentException, so the first language registered
            // under an id is kept. A null language throws NullReferenceException when its Id is
            // read, and a null Id makes ContainsKey throw ArgumentNullException.
            if (!_languages.ContainsKey(language.Id))
            {
                _languages.Add(language.Id, language);
            }

        }

        /// <summary>
        /// Сменить текущий язык на следующий в списке
        /// </summary>
        public static void ChangeLanguage()
        {
            // Works on a fresh list built from the registry's values, in the dictionary's
            // enumeration order.
            var list = GetLanguages();
            // IndexOf compares using Equals on SlLanguage. If CurrentLanguage is not found, it
            // returns -1, which the increment below turns into 0, so the first listed language is
            // chosen.
            var index = list.IndexOf(CurrentLanguage);
            index++;
            // Wraps past the end. With the two languages registered here, index 1 becomes 2, which
            // equals Count, so it resets to 0; repeated calls therefore alternate between the two
            // languages.
            if (index >= list.Count) index = 0;
            // Delegates to the id overload, so the item update and the event follow the same path.
            // The early-return check there compares ids, not language objects.
            ChangeLanguage(list[index].Id);
        }

        /// <summary>
        /// Сменить текущий язык по идентификатору
        /// </summary>
        public static void ChangeLanguage(string languageId)
        {
            // Returns without updating items or raising LanguageChanged when the id is already
            // current or is not registered, so a repeated id does not notify subscribers twice.
            // The current-id comparison runs first, so a null languageId reaches ContainsKey, and
            // throws ArgumentNullException, only when it differs from the current Id.
            if (CurrentLanguage.Id == languageId || !_languages.ContainsKey(languageId)) return;

            // CurrentLanguage changes before items and subscribers are told. Any of them that read
            // Sl.CurrentLanguage or call GetValue(key) already see the new language.
            CurrentLanguage = _languages[languageId];

            // Each registered SlItem receives the new id together with its own LocalizationKey.
            // These calls must not actually add or remove items through AddItem or RemoveItem,
            // because List enumeration throws InvalidOperationException when the list changes
            // during the loop.
            foreach (var item in _items)
            {
                item.SetValue(CurrentLanguage.Id, item.LocalizationKey);
            }

            // The null-conditional invoke means having no subscribers is fine. The event fires
            // only after every item in _items has been updated.
            LanguageChanged?.Invoke(CurrentLanguage);
        }

        /// <summary>
        /// Получить все добавленные языки
        /// </summary>
        public static List<SlLanguage> GetLanguages()
        {
            // A new list is built on each call, so adding to or removing from the returned list
            // leaves the registry unchanged.
            var list = new List<SlLanguage>();

            foreach (var language in _languages.Values)
            {
                list.Add(language);
            }

            return list;
        }

        /// <summary>
        /// Есть ли в системе указанный язык
        /// </summary>
        public static bool IsLanguageExist(string languageId)
        {
            // Requires an exact, case-sensitive match on the id. A null id throws
            // ArgumentNullException from the dictionary.
            return _languages.ContainsKey(languageId);
        }

        /// <summary>
        /// Получить ключевое слово на указанном языке
        /// </summary>
        public static string GetValue(string languageId, string key)
        {
            // An unknown language id does not throw: it logs a Unity warning and returns the key
            // itself as the text. For example, GetValue("fr", "RECORD") logs "fr is not exist" and
            // returns "RECORD", not "RECORD!".
            if (!IsLanguageExist(languageId))
            {
                Debug.LogWarning(languageId + " is not exist");
                return key;
            }

            // Known ids delegate to that language's own GetValue. What it returns for a key it
            // lacks is decided inside SlLanguage, not here.
            return _languages[languageId].GetValue(key);
        }

        /// <summary>
        /// Works like the two-argument version, with number forwarded to SlLanguage.GetValue(key,
        /// number).
        /// </summary>
        public static string GetValue(string languageId, string key, int number)
        {
            if (!IsLanguageExist(languageId))
            {
                Debug.LogWarning(languageId + " is not exist");
                // The fallback returns the bare key and ignores number, so an unknown language
                // gives the same result as the two-argument overload.
                return key;
            }

            // number is passed to the language unchanged; Sl does no formatting of its own.
            return _languages[languageId].GetValue(key, number);
        }

        /// <summary>
        /// Получить ключевое слово для текущего языка
        /// </summary>
        public static string GetValue(string key)
        {
            // No existence check is needed, because CurrentLanguage is always assigned either by
            // Init or from _languages. This reads whichever language Init or ChangeLanguage last
            // selected.
            return CurrentLanguage.GetValue(key);
        }

        public static string GetValue(string key, int number)
        {
            // Works like the key-only overload above, with number forwarded unchanged to the
            // current language.
            return CurrentLanguage.GetValue(key, number);
        }

        /// <summary>
        /// Internal, so only code in the same assembly can register an item. Registration makes the
        /// item receive SetValue calls from later ChangeLanguage calls; the current language is not
        /// pushed at registration time.
        /// </summary>
        internal static void AddItem(SlItem item)
        {
            // Contains is a linear scan using Equals. Adding an already registered item does
            // nothing, so each item appears at most once and ChangeLanguage never updates the same
            // item twice.
            if (_items.Contains(item)) return;
            _items.Add(item);
        }

        /// <summary>
        /// Removing an item stops further language pushes to it.
        /// </summary>
        internal static void RemoveItem(SlItem item)
        {
            // An item that was never added, or was already removed, is ignored. Since AddItem
            // keeps one entry per item, the single Remove takes it out of the list entirely.
            if (!_items.Contains(item)) return;
            _items.Remove(item);
        }
    }
}
