namespace FenneLor.Cloud.NoRefactor
{
	class GetTypeEvent
	{
		public GetTypeEvent() { }
		public string GetText( int code, int qualif)
		{

			switch (code)
			{
				case 1:
					{
						if (qualif != 3)
							return "Пожар";
						else
							return "Отмена пожарного изв.";

					}

				case 2:
					{
						if (qualif != 3)
							return "Вероятность пожара";
						else
							return "Отмена вер. пожара";
					}
				case 3:
					{
						if (qualif != 3)
							return "Тревожная кнопка";
						else
							return"Отмена нажатия трев.";
					}
				case 4:
					{
						if (qualif != 3)
							return "Тревога";
						else
							return "Отмена тревоги";
					}
				case 5:
					{
						if (qualif != 3)
							return "Тревога в круг. зоне";
						else
							return "Отмена тревоги в круг. зоне";
					}
				case 6:
				case 22:
					{
						if (qualif != 3)
							return "Тревога во вход. зоне";
						else
							return "Отмена тревоги во входн. зоне";
					}
				case 7:
					{
						if (qualif != 3)
							return "Утечка воды";
						else
							return "Отмена утечки воды";
					}
				case 8:
					{
						if (qualif != 3)
							return "Авария сети 230В";
						else
							return "Вост. сети 230В";
					}
				case 9:
					{
						if (qualif != 3)
							return "Разряд аккумулятора";
						else
							return "Восстановление аккумулятора";
					}
				case 10:
					{
						if (qualif != 3)
							return "Неисправность аккумулятора";
						else
							return "Отмена неисправности аккумулятора";
					}
				case 11:
					{
						if (qualif != 3)
							return "Снятие";
						else
							return "Взятие";
					}
				case 12:
					{
						if (qualif != 3)
							return "Снятие пользователем";
						else
							return "Взятие пользователем";
					}
				case 13:
					{
						if (qualif != 3)
							return "Автоматическое снятие";
						else
							return "Автоматическое взятие";
					}
				case 14:
					{
						if (qualif != 3)
							return "Удаленное снятие";
						else
							return "Удаленное взятие";
					}
				case 15:
					return "Неисправность при взятии";

				case 16:
					{
						if (qualif != 3)
							return "Температура выше нормы";
						else
							return "Температура восстановлена";
					}
				case 17:
					{
						if (qualif != 3)
							return "Температура ниже нормы";
						else
							return "Температура восстановлена";
					}
				case 18:
					{
						if (qualif != 3)
							return "Температурный датчик не обнаружен";
						else
							return "Температурный датчик восстановлен";
					}
				case 19:
					return "Перезапуск системы";

				case 20:
					{
						if (qualif != 3)
							return "Обход зоны";
						else
							return "Восстановление зоны после обхода";
					}
				case 21:
					{
						if (qualif != 3)
							return "С объектом нет связи";
						else
							return "Объект на связи";
					}
				default:
					return "Неизвестное событие";

			}
		}
		public int GetCode( string str)
		{
			int code = 0;
			switch (str)
			{
				case "Отмена пожарного извещения":
					code = 1;
					break;
				case "Пожар":
					code = 1;
					break;
				case "Вероятность пожара":
					code = 2;
					break;
				case "Отмена вероятности пожара":
					code = 2;
					break;
				case "Тревожная кнопка":
					code = 3;
					break;
				case "Отмена нажатия тревожной кнопки":
					code = 3;
					break;
				case "Тревога":
					code = 4;
					break;
				case "Отмена тревоги":
					code = 4;
					break;
				case "Тревога в зоне 24":
					code = 5;
					break;
				case "Отмена тревоги в зоне 24":
					code = 5;
					break;
				case "Тревога во входной зоне":
					code = 6;
					break;
				case "Отмена тревоги во входной зоне":
					code = 6;
					break;
				case "Утечка воды":
					code = 7;
					break;
				case "Отмена утечки воды":
					code = 7;
					break;
				case "Авария сети 230В":
					code = 8;
					break;
				case "Восстановление сети 230В":
					code =8;
					break;
				case "Разряд аккумулятора":
					code = 9;
					break;
				case "Восстановление аккумулятора":
					code = 9;
					break;
				case "Неисправность аккумулятора":
					code = 10;
					break;
				case "Отмена неисправности аккумулятора":
					code = 10;
					break;
				case "Снятие":
					code = 11;
					break;
				case "Взятие":
					code = 11;
					break;
				case "Снятие пользователем":
					code = 12;
					break;
				case "Взятие пользователем":
					code = 12;
					break;
				case "Автоматическое снятие":
					code = 13;
					break;
				case "Автоматическое взятие":
					code = 13;
					break;
				case "Удаленное снятие":
					code = 14;
					break;
				case "Удаленное взятие":
					code = 14;
					break;
				case "Неисправность при взятии (открыта зона)":
					code = 15;
					break;
				case "Температура выше нормы":
					code = 16;
					break;
				case "Температура восстановлена":
					code = 16;
					break;
				case "Температура ниже нормы":
					code = 17;
					break;
				case "Температурный датчик не обнаружен":
					code = 18;
					break;
				case "Температурный датчик восстановлен":
					code = 18;
					break;
				case "Перезапуск системы":
					code = 19;
					break;
				case "Отмена перезапуска системы":
					code = 19;
					break;
				case "Обход зоны":
					code = 20;
					break;
				case "Восстановление зоны после обхода":
					code = 20;
					break;

			}
			return code;
		}


	}
}
