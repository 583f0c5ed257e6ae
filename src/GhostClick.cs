/*
 * Turns a clicked object into a ghost encounter. The first click rolls a ghost from the name,
 * description and danger arrays, and later clicks reuse that roll until clearValues is called.
 * Each click writes the strings into the panel's Text fields and pauses the game. closePanel hides
 * the panel, resumes time and bumps the static countClicks counter shared by every instance. The
 * common and rare tables are read with one index each, so the entries at one index describe the
 * same ghost.
 */
using UnityEngine;
using UnityEngine.UI;

public class GhostClick: MonoBehaviour {

	public Text ghostNameText;
	public Text descriptionText;
	public Text dangerText;
	
	public GameObject ghostClickPanel;

	public string ghostName = string.Empty;
	public string description = string.Empty;
	public string danger = string.Empty;

	/// <summary>
	/// Guards the roll: while this is true, OnMouseDown shows the stored ghost instead of picking a
	/// new one.
	/// </summary>
	public bool valuesSetAlready = false;
	
	/// <summary>
	/// Static, so it counts closed panels across all GhostClick objects together.
	/// </summary>
	public static int countClicks = 0;
	
	// list of common ghosts
	// names of common ghosts
	public string[] commonGhostNames = new string[5]{
		"平常灵魂",
		"动物灵魂",
		"白衣女人",
		"被遗忘者",
		"无法呼吸"
	};
	// danger level based on index
	public int[] commonGhostDanger = new int[5] {
		0,
		0,
		2,
		1,
		0
	};
	// descriptions based on index
	public string[] commonGhostDescription = new string[5] {
		"对他们知之甚少。 有传言说他们是死去的宗教人士的灵魂，他们被剥夺了在天堂的地位。 也有传言说，他们正在这个境界避难，直到他们在灵界的地位得到保证。 他们最有可能就自己的生活进行交流，有时也被认为能预言未来.",
		"最常出现的超自然生物之一。 这些是死去的动物的灵魂，正在前往另一个领域的路上。 最常见的动物精神是宠物——可能是猫、狗，有时是老鼠。 它们是看不见的，也很难与之互动。 它们大部分是无害的.",
		"这些大部分是不可见的，据说需要大量的能量才能看到它们。 当确实想被看到时，他们会以身着白衣的女性形象出现。 尽管她们可以看起来像穿着白色连衣裙的普通美女，但她们隐藏着另一种形式。 他们的真身像一具尸体，灰色的皮肤，凹陷的眼睛，没有嘴唇。 他们的手也变成了这种形式的爪状。 ",
		"拉丁语为“被遗忘的”。 他们是被遗忘的鬼魂——他们不知道也不相信自己已经死了。 他们要么忘记或压制了他们死亡的记忆，要么相信他们真的从坟墓里复活了。 他们受到银的负面影响，有时会咬鬼猎人。",
		"他们与其他鬼魂不具有相同的形而上学能力。 他们不能太频繁地传送，远程移动物体/人或穿过墙壁。 据说他们正在为他们所犯的罪付出代价，因为他们背着沉重的锁链阻止他们传送。 他们通常是非常和平的精神."
	};

	// list of rare ghosts
	// total of 27 rare ghosts
	public int numberOfRareGhosts = 27;
	// danger level based on index of ghosts
	public int[] rareGhostDanger = new int[27] {
		2,
		3,
		4,
		1,
		2,
		5,
		2,
		1,
		0,
		6,
		0,
		0,
		7,
		6,
		5,
		3,
		2,
		3,
		2,
		2,
		1,
		1,
		2,
		2,
		4,
		2,
		3
	};
	// names of rare ghosts
	public string[] rareGhostNames = new string[27]{
		"黑色",
		"魍魉",
		"僵尸",
		"番长",
		"达嘉",
		"翁罗",
		"鬼",
		"时尚",
		"阿莱亚",
		"瓦特拉",
		"怪物",
		"金克斯",
		"罗刹",
		"力量",
		"佩里",
		"让洛特",
		"佩莱西特",
		"进化",
		"灰色女士",
		"蓝夫人",
		"黑色骑士",
		"斯克伦",
		"康帕纳",
		"灰衣人",
		"血腥玛丽",
		"棕色女士",
		"戈登"
	};
	// descriptions based on index
	public string[] rareGhostDescription = new string[27] {
		"饥饿的鬼魂 -  被认为在前世是虚假的、腐败的、强迫性的、欺骗性的、嫉妒的或贪婪的人。 是肉眼看不见的，但有些人认为它们可以被人类在某些精神状态下辨别出来。 他们被描述为类似人类，但皮肤凹陷，木乃伊化，四肢狭窄，腹部非常膨胀，脖子又长又细",
		"恶灵 - 被认为是精灵和地魔。 有时像一个 3 岁的棕色孩子，红眼睛、长耳朵和漂亮的头发。 除非它们想与您交流，否则它们对人眼是不可见的",
		"跳鬼——身着古代官服的僵硬鬼，四处跳动，张开双臂。 躲在黑暗的地方，不喜欢被干扰。 ",
		"不满足的鬼——背信弃义，导致悲惨的命运。 通常被认为是无害的。 因违背诺言和信任而死的人在人类世界中徘徊，寻找撒谎的人。 它们会造成轻微的不便.",
		"蛋鬼——它的名字来源于它与鸡蛋的相似之处。 它没有胳膊、腿，也没有头，甚至没有眼睛、鼻子或嘴巴。 它的起源和个性并不重要。 有传言说，有些蛋鬼的性格，随着时间的推移，并非是清廉的。 或者说蛋鬼变蛋，躲起来，想出来就出来",
		"复仇之魂 - 指一种被认为能够对生者世界造成伤害，伤害或杀死敌人，甚至造成自然灾害的鬼魂，以报复它在活着时受到的错误，然后从他们垂死的身体中夺走他们的灵魂。 避免与这个幽灵交流，因为它有时会有点危险",
		"变形者 - 超自然的生物。 从字面上看，这些术语意味着改变的事物，指的是转变或变形的状态。 它的真实形式可以是像狐狸这样的动物，或者是变形的猫，或者是植物的灵魂——有时甚至是容器、床等家居用品。 它们并不危险，但会跳出来吓唬人类",
		"不满足的精神——他们是死去的人。 它们可以在许多地方找到，但最常见于废弃的建筑物、房屋、墓地、森林和学校。 当一个人在没有完成他们必须做的事情的情况下死去时，他们的精神会留在地球上完成任务，然后再去黑社会",
		"光鬼——无法解释的奇怪光现象。 有时可以看作是舞动的光。 有时，会看到一个光球。 有时，光是肉眼看不见的，只能通过鬼探测器和跟踪 EMF 的设备才能看到。 没有人知道它为什么会出现.",
		"幽灵般的存在 - 维塔拉被定义为居住在尸体和人身上的灵魂。 它们可以困扰动物、人和所有居住在身体里的东西。 这些尸体可以用作移动的工具。但维塔拉也可以随意离开尸体。 不要靠近这些，因为它们很容易困扰你的身体.",
		"天使怪物 - 一群善意的怪物和恶魔。 他们可能看起来很可怕，但他们一直在帮助人类对抗其他鬼魂和怪物。 它们大多是隐形的，有时会出现在人类面前以保护它们。 非常强大的存在。 如果你被大亚人拜访过，那么你的家可能会受到保护，免受其他鬼魂的伤害",
		"火灵——火之灵。 可以是善的、恶的或中性的。 他们和人类一样有自由意志。 关于 金克斯 的更多细节不得而知。 不知道它们会伤害人类",
		"野蛮的恶魔 - 早餐吃人类的可怕恶魔。 他们更喜欢在前世和前世犯罪的人类。 众所周知，它们非常危险。 它们可以以可怕的速度移动——速度如此之快，以至于你的眼睛很难发现它们。 由于高速移动，即使幽灵探测器也难以跟踪它们。 远离这些.",
		"女巫鬼 - 复仇的女性精神，小鬼或仙女。 通常 - 老年或寡妇。 如果您发现老妇人在马路或街道上缓慢地走来走去，那么她们可能是大安人。 他们以其神奇的能力而闻名。 众所周知，它们会使人类消失在另一个领域。 避免与达雅人目光接触.",
		"无法解释 - 他们有时会以美丽的女人的形象出现，并以易受伤害的男人为目标。 有时他们会变成一个恶魔生物，身高 20 英尺，长着一张长脸、长手指、驼背、血迹斑斑的衣服、圆形的大眼睛和凌乱的头发，遮住了她的大部分脸。 但这些指控没有得到证实，这些可能只是一种无害的精神。 在他们身边要小心",
		"娃娃鬼 - 它被描述为看起来很像一个活生生的小人偶，有时据说以前是一个人。 据说， 可以在任何地方找到，从地下，在被毁坏的屋顶上，甚至在一棵大树的树干中。  '饲养员' 用血液喂养他们的生物，无论是动物血（山羊）还是人血。 据说娃娃鬼不直接喝血。 该人将 娃娃鬼 放在血液附近，但 娃娃鬼 甚至没有移动或接触血液。 据说娃娃鬼会以自己的方式获取血液中的营养。 有人说它在单独时会活过来并消耗血液。 除非您尝试与它们交流或伤害它们，否则它们并不危险.",
		"奴隶恶魔 - 为主人服务的继承精神或恶魔。 它们由其他强大的恶魔和灵魂拥有 - 他们使用它们来获取金钱收益。 他们不是很强大，因为他们被他们的主人剥削.",
		"无头鬼——对它们知之甚少——除了它们是不喜欢被人看到的无头鬼。 它们对人眼是不可见的。 任何试图看到它们的尝试都可能导致危险。 众所周知，它们会带来其他鬼魂的警告和迹象.",
		"灰女士 - 未知 - ???\n 无法解析",
		"蓝色女士 - 关于蓝色女士的了解不多，除了他们被蓝色物体所吸引.",
		"黑骑士——从马背上摔下来的骑士。 据说骑士在去战斗的路上从马上摔下来，再也没有找到。 骑士仍在寻找他的马，当他听到马的声音时会现身.",
		"屏幕精灵 - 只能通过屏幕看到的精灵。 他们喜欢玩弄手机、电脑和其他现代设备。 如果您最近在使用任何设备时遇到过问题，那么它们可能就是问题所在。 它们并不危险.",
		"蒙面鬼 - 虽然可以找到许多不同版本的斯坦康纳，但普遍的看法是死者游行从午夜开始在教区的街道上漫步，他们穿着白色的蒙面斗篷. ",
		"灰鬼 - 未知 ??? 关于这个鬼魂的唯一细节是它穿着一件白色的连帽斗篷。 不被认为是危险的，肉眼不可见.",
		"召唤之灵 - 据说当她用蜡烛叫她的名字三次时，她会出现在镜子里。 据称，血腥玛丽幻影以尸体、女巫或鬼魂的形式出现； 可以是友好的或邪恶的； 有时“看到”满身是血.",
		"棕色精神 - 以穿着棕色织锦连衣裙而闻名。 对这个鬼魂一无所知",
		"眼睛 - 经常以雾的形式出现，然后是较小的阴影人物。 经常可以看到绿色的幽灵般的雾气，据说黑色的小实体飞过马路，导致汽车偏离道路。 当雾气蒸发时，经常会听到孩子的笑声。 在其他情况下，据说在车窗上看到血迹斑斑的掌印很快就消失了，就像看起来一样神秘."
	};
	

	/// <summary>
	/// Fills only the ghostName, description and danger fields; setText must run afterward for the
	/// result to appear on screen.
	/// </summary>
	public void getRandomGhost() {
		//If random = 1-6 get common Ghost
		//7-8 = unknown ghost
		//9-10 get rare ghost
		int randomGhostPick = Random.Range(1, 11);
		// Integer Random.Range excludes its maximum, so the pick runs from 1 to 10: 1–6 (60%)
		// gives a common ghost, 7–8 (20%) unknown and 9–10 (20%) rare.
		if(randomGhostPick <= 6) {
			// Gives 0 to 4; for example 2 selects the third common name and danger 2, shown as
			// "危险: 2/10".
			int randomIndex = Random.Range(0, 5);
			// Logs the chosen index to the Unity console.
			print(randomIndex);
			ghostName = commonGhostNames[randomIndex];
			description = commonGhostDescription[randomIndex];
			danger = "危险: " + commonGhostDanger[randomIndex].ToString() + "/10";
		} else {
			if(randomGhostPick <= 8) {
				ghostName = "未知";
				description = "??? - 未知\n无法解析.\n\n一些鬼魂尚未确定";
				danger = "?/10";
			} else {
				// Gives 0 to numberOfRareGhosts - 1, one index used across all three parallel rare
				// arrays.
				int randomIndex = Random.Range(0, numberOfRareGhosts);
				// Example: index 12 selects the thirteenth rare name and danger 7, so danger reads
				// "危险: 7/10".
				ghostName = rareGhostNames[randomIndex];
				description = rareGhostDescription[randomIndex];
				danger = "危险: " + rareGhostDanger[randomIndex].ToString() + "/10";
			}
		}
	}

	/// <summary>
	/// The parameters shadow the fields of the same names; OnMouseDown passes the fields
	/// themselves.
	/// </summary>
	void setText(string ghostName, string description, string danger) {
		ghostNameText.text = ghostName;
		descriptionText.text = description;
		dangerText.text = danger;
	}

	void showPanel() {
		ghostClickPanel.SetActive(true);
		// A time scale of 0 freezes time-driven movement and physics while the panel is open.
		Time.timeScale = 0f;
	}

	public void closePanel() {
		ghostClickPanel.SetActive(false);
		// Resumes at 1.85 rather than 1, so the game runs faster than real time after each close.
		Time.timeScale = 1.85f;

		countClicks ++;
	}

	/// <summary>
	/// Unity calls this when the object's collider is clicked; the panel opens on every click, but
	/// the ghost is rerolled only after clearValues.
	/// </summary>
	void OnMouseDown()
	{
		if(valuesSetAlready == false) {
			getRandomGhost();
			valuesSetAlready = true;
		} 

		setText(ghostName, description, danger);

		showPanel();
	}

	public void clearValues() {
		// Resets only the flag; the stored strings stay until the next click rolls new ones.
		valuesSetAlready = false;
	}
}
