using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Sets displayText1 to a fixed Chinese plant entry when OnButtonClick1 runs; it shares the method
/// and field names used by the other ButtonClick classes.
/// </summary>
public class ButtonClick7 : MonoBehaviour
{
    public Text displayText1; // 公共的Text对象
    public void OnButtonClick1()
    {
        // Replaces prior text.
        displayText1.text = "芒 【释名】杜荣（《尔雅》）、笆芒（《寰宇志》）、笆茅。时珍曰∶芒，《尔雅》作。今俗谓之笆茅，可以为篱笆故也。【集解】藏器曰∶《尔雅》∶，杜荣。郭璞注云∶草似茅，皮可为绳索履也。今东人多以为箔。又曰∶石芒生高山，如芒而节短，江西呼为折草，六、七月生穗如荻。时珍曰∶芒有二种，皆丛生，叶皆如茅而大，长四、五尺，甚快利，伤人如锋刃。七月抽长茎，开白花成穗，如芦苇花者，芒也；五月抽短茎，开花如芒者，石芒也。并于花将放时剥其箨皮，可为绳箔草履诸物，其茎穗可为扫帚也。茎【气味】甘，平，无毒。【主治】人畜为虎野狼等伤，恐毒入内，取茎杂葛根浓煮汁服，亦生取汁服。（藏器）。煮汁服，散血（时珍）。败芒箔【主治】产妇血满腹胀痛，血渴，恶露不尽，月闭，止好血，下恶血，去鬼气疰痛症结，酒煮服之。亦烧末，酒下。弥久着烟者佳（藏器）。";
    }
}
