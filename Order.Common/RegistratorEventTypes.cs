/*
 * Numbered catalogue of registrator event kinds, each member carrying Russian display text through
 * CommonTools.Description. Values follow stage times 1000 plus step. Stages run from 1 to 29, and
 * steps within a stage run from 1 upward without gaps, so 25007 is step 7 of stage 25. Every i_
 * name embeds its own numeric value. ParticipantInnLogin shares the value 20001, so turning that
 * number back into a name with Enum methods may give either member.
 */
namespace Order.Common
{
    /// <summary>
    /// The underlying type is int by default, and the largest member, 29003, fits easily. A number
    /// already stored or sent keeps its meaning only while these values stay unchanged.
    /// </summary>
    public enum RegistratorEventTypes
    {
        /// <summary>
        /// Zero, so a field or default(RegistratorEventTypes) that was never set reads as None
        /// rather than as any real event.
        /// </summary>
        [CommonTools.Description("Не указано")]
        None = 0,
        /// <summary>
        /// Stage 1, step 1: the notice of the auction, or of changes to it, is received from ООС.
        /// Stage 2 keeps its own change-notice event, 2001, alongside this one.
        /// </summary>
        [CommonTools.Description("Получение извещения об ЭА/ извещения о внесении изменений в извещение и документацию об ЭА от ООС")]
        i_1001_poluchenie_izveshheniya_ob_ea__izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i_dokumentaciyu_ob_ea_ot_oos = 1001,

        /// <summary>
        /// Step 2 reports the publication result. This name, like 2002, 4002, 5002, 10002 and
        /// 27002, ends in _confirmation, which none of their description texts contain.
        /// </summary>
        [CommonTools.Description("Уведомление о результатах публикации извещения/о внесении изменений в извещение и документацию об ЭА на ЭТП")]
        i_1002_uvedomlenie_o_rezultatax_publikacii_izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i__dokumentaciyu_ob_ea_na_etp_confirmation = 1002,

        /// <summary>
        /// Step 3 of stage 1 sends the notice that sets or changes the auction time.
        /// </summary>
        [CommonTools.Description("Отправка извещения о назначении/изменении  времени проведения аукциона")]
        i_1003_otpravka_izveshheniya_o_naznachenii_izmenenii__vremeni_provedeniya_aukciona = 1003,

        /// <summary>
        /// Step 4 publishes the notice and the auction documentation on ООС and is the last step of
        /// stage 1.
        /// </summary>
        [CommonTools.Description("Публикация извещения, документации об аукционе на ООС")]
        i_1004_publikaciya_izveshheniya__dokumentacii_ob_aukcione_na_oos = 1004,

        /// <summary>
        /// Stage 2 repeats the first three steps of stage 1 for changes only: receipt at 2001,
        /// result at 2002 and new auction time at 2003.
        /// </summary>
        [CommonTools.Description("Получение извещения о внесении изменений в извещение и  документацию об ЭА от ООС")]
        i_2001_poluchenie_izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i__dokumentaciyu_ob_ea_ot_oos = 2001,

        [CommonTools.Description("Уведомление о результатах публикации извещения о внесении изменений в извещение и  документацию об ЭА на ЭТП ")]
        i_2002_uvedomlenie_o_rezultatax_publikacii_izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i__dokumentaciyu_ob_ea_na_etp_confirmation = 2002,

        [CommonTools.Description("Отправка извещения о назначении измененного времени проведения аукциона")]
        i_2003_otpravka_izveshheniya_o_naznachenii_izmenennogo_vremeni_provedeniya_aukciona = 2003,

        /// <summary>
        /// Stage 3: a clarification request arrives at 3001, then the organiser and customers are
        /// notified of it at 3002.
        /// </summary>
        [CommonTools.Description("Получение запроса на разъяснение положений документации об ЭА")]
        i_3001_poluchenie_zaprosa_na_razyasnenie_polozhenij_dokumentacii_ob_ea = 3001,

        [CommonTools.Description("Отправка уведомления Организатору и Заказчикам о поступлении запроса на разъяснение положений документации об ЭА")]
        i_3002_otpravka_uvedomleniya_organizatoru_i_zakazchikam_o_postuplenii_zaprosa_na_razyasnenie_polozhenij_dokumentacii_ob_ea = 3002,

        /// <summary>
        /// Stage 4: clarifications come from ООС, their publication result is reported, then
        /// participants who applied are told.
        /// </summary>
        [CommonTools.Description("Получение разъяснений положений документации об ЭА  от ООС")]
        i_4001_poluchenie_razyasnenij_polozhenij_dokumentacii_ob_ea__ot_oos = 4001,

        [CommonTools.Description("Уведомление о результатах публикации разъяснений положений документации об ЭА на ЭТП")]
        i_4002_uvedomlenie_o_rezultatax_publikacii_razyasnenij_polozhenij_dokumentacii_ob_ea_na_etp_confirmation = 4002,

        [CommonTools.Description("Уведомление участникам, подавшим заявки на участие в ЭА, о публикации разъяснений")]
        i_4003_uvedomlenie_uchastnikam__podavshim_zayavki_na_uchastie_v_ea__o_publikacii_razyasnenij = 4003,

        /// <summary>
        /// Stage 5 pairs receipt of a refusal to hold the auction with the report on its
        /// publication.
        /// </summary>
        [CommonTools.Description("Получение сведений об отказе от проведения ЭА на ЭП")]
        i_5001_poluchenie_svedenij_ob_otkaze_ot_provedeniya_ea_na_ep = 5001,

        [CommonTools.Description("Уведомление о результатах публикации  сведений об отказе от проведения ЭА на ЭП")]
        i_5002_uvedomlenie_o_rezultatax_publikacii__svedenij_ob_otkaze_ot_provedeniya_ea_na_ep_confirmation = 5002,

        /// <summary>
        /// Stages 6, 7 and 8 share a pattern: step 1 publishes a protocol, and step 2 sends its
        /// data to ООС.
        /// </summary>
        [CommonTools.Description("Публикация протокола рассмотрения заявок на участие в ЭА на ЭТП")]
        i_6001_publikaciya_protokola_rassmotreniya_zayavok_na_uchastie_v_ea_na_etp = 6001,

        [CommonTools.Description("Отправка сведений протокола рассмотрения заявок на участие в ЭА на ООС")]
        i_6002_otpravka_svedenij_protokola_rassmotreniya_zayavok_na_uchastie_v_ea_na_oos = 6002,

        /// <summary>
        /// Stage 6 adds step 3, telling a participant how the first part of their application was
        /// judged. Stage 8 does the same for second parts at 8003.
        /// </summary>
        [CommonTools.Description("Уведомление участнику о результатах рассмотрения первой части заявки")]
        i_6003_uvedomlenie_uchastniku_o_rezultatax_rassmotreniya_pervoj_chasti_zayavki = 6003,

        [CommonTools.Description("Публикация протокола проведения ЭА на ЭТП")]
        i_7001_publikaciya_protokola_provedeniya_ea_na_etp = 7001,

        [CommonTools.Description("Отправка сведений протокола проведения ЭА на ООС")]
        i_7002_otpravka_svedenij_protokola_provedeniya_ea_na_oos = 7002,

        [CommonTools.Description("Публикация протокола подведения итогов ЭА на ЭП")]
        i_8001_publikaciya_protokola_podvedeniya_itogov_ea_na_ep = 8001,

        [CommonTools.Description("Отправка сведений протокола подведения итогов ЭА на ООС")]
        i_8002_otpravka_svedenij_protokola_podvedeniya_itogov_ea_na_oos = 8002,

        [CommonTools.Description("Уведомление участнику о результатах допуска его по вторым частям заявок")]
        i_8003_uvedomlenie_uchastniku_o_rezultatax_dopuska_ego_po_vtorym_chastyam_zayavok = 8003,

        /// <summary>
        /// Stage 9 handles the protocol refusing to conclude a contract: it is published at step 1
        /// and sent to ООС at step 2.
        /// </summary>
        [CommonTools.Description("Публикация сведений протокола отказа от заключения контракта на ЭТП")]
        i_9001_publikaciya_svedenij_protokola_otkaza_ot_zaklyucheniya_kontrakta_na_etp = 9001,

        [CommonTools.Description("Отправка сведений протокола отказа от заключения контракта на ООС")]
        i_9002_otpravka_svedenij_protokola_otkaza_ot_zaklyucheniya_kontrakta_na__oos = 9002,

        /// <summary>
        /// Stage 10 runs the other way round from stage 9: the protocol comes from ООС first, and
        /// the publication result follows.
        /// </summary>
        [CommonTools.Description("Получение протокола об отказе от размещения заказа от ООС")]
        i_10001_poluchenie_protokola_ob_otkaze_ot_razmeshheniya_zakaza_ot_oos = 10001,

        [CommonTools.Description("Уведомление о результатах публикации  сведений протокола  об отказе от размещения заказа на ЭТП")]
        i_10002_uvedomlenie_o_rezultatax_publikacii__svedenij_protokola__ob_otkaze_ot_razmeshheniya_zakaza_na_etp_confirmation = 10002,

        /// <summary>
        /// Stage 11 covers cancelling a protocol of any kind, going by its description, and both of
        /// its steps concern ООС.
        /// </summary>
        [CommonTools.Description("Публикация сведений об отмене протокола (любого) на ООС")]
        i_11001_publikaciya_svedenij_ob_otmene_protokola__na_oos = 11001,

        [CommonTools.Description("Отправка сведений об отмене протокола на ООС")]
        i_11002_otpravka_svedenij_ob_otmene_protokola_na_oos = 11002,

        /// <summary>
        /// Stage 12 records a concluded contract, published at step 1 and sent to ООС at step 2.
        /// </summary>
        [CommonTools.Description("Публикация сведений о заключении контракта на ЭТП")]
        i_12001_publikaciya_svedenij_o_zaklyuchenii_kontrakta_na_etp = 12001,

        [CommonTools.Description("Отправка сведений о заключении контракта на ООС")]
        i_12002_otpravka_svedenij__o_zaklyuchenii_kontrakta_na__oos = 12002,

        /// <summary>
        /// Stage 13 follows an accreditation application through sending, receipt notices, the
        /// decision and the decision notice. Step 5 then confirms the participant's e-mail address.
        /// </summary>
        [CommonTools.Description("Отправка заявки на аккредитацию")]
        i_13001_otpravka_zayavki_na_akkreditaciyu = 13001,

        [CommonTools.Description("Отправка уведомлений о получении заявки на аккредитацию")]
        i_13002_otpravka_uvedomlenij_o_poluchenii_zayavki_na_akkreditaciyu = 13002,

        [CommonTools.Description("Результат рассмотрения заявки")]
        i_13003_rezultat_rassmotreniya_zayavki = 13003,

        /// <summary>
        /// Has the same description text as 15004, so when shown by text alone the two can be told
        /// apart only by their numbers.
        /// </summary>
        [CommonTools.Description("Уведомление о результатах рассмотрения заявки")]
        i_13004_uvedomlenie_o_rezultatax_rassmotreniya_zayavki = 13004,

        [CommonTools.Description("Подтверждение электронного адреса Участника")]
        i_13005_podtverzhdenii_elektronnogo_adresa_uchastnika = 13005,

        /// <summary>
        /// Stage 14 has a single step, a change to the details of the participant's organisation.
        /// </summary>
        [CommonTools.Description("Изменение сведений об организации Участника")]
        i_14001_izmenenie_svedenij_ob_organizacii_uchastnika = 14001,

        /// <summary>
        /// Stage 15 mirrors steps 1 to 4 of stage 13 for reaccreditation.
        /// </summary>
        [CommonTools.Description("Отправка заявки на переаккредитацию")]
        i_15001_otpravka_zayavki_na_pereakkreditaciyu = 15001,

        [CommonTools.Description("Отправка уведомлений о получении заявки на переаккредитацию")]
        i_15002_otpravka_uvedomlenij_o_poluchenii_zayavki_na_pereakkreditaciyu = 15002,

        [CommonTools.Description("Результат рассмотрения заявки на переаккредитацию участника размещения заказа")]
        i_15003_rezultat_rassmotreniya_zayavki_na_pereakkreditaciyu_uchastnika_razmeshheniya_zakaza = 15003,

        [CommonTools.Description("Уведомление о результатах рассмотрения заявки")]
        i_15004_uvedomlenie_o_rezultatax_rassmotreniya_zayavki = 15004,

        /// <summary>
        /// Stage 16 has one step: a participant's accreditation period ends.
        /// </summary>
        [CommonTools.Description("Прекращение срока аккредитации участника размещения заказа")]
        i_16001_prekrashhenie_sroka_akkreditacii_uchastnika_razmeshheniya_zakaza = 16001,

        /// <summary>
        /// Stage 17 logs organiser logins, step 1 by digital signature and step 2 by login and
        /// password. Stage 20 does the same for participants.
        /// </summary>
        [CommonTools.Description("Вход организатора торгов в закрытую часть АС Оператора по ЭЦП")]
        i_17001_vxod_organizatora_torgov_v_zakrytuyu_chast_as_operatora_po_ecp = 17001,

        [CommonTools.Description("Вход организатора торгов в закрытую часть АС Оператора по логину/паролю")]
        i_17002_vxod_organizatora_torgov_v_zakrytuyu_chast_as_operatora_po_loginu_parolyu = 17002,

        /// <summary>
        /// Stages 18 and 19 hold one step each: notices to applicants about changes, and about a
        /// refusal to hold the auction.
        /// </summary>
        [CommonTools.Description("Отправка уведомлений о внесении изменений Участникам размещения заказа, подавшим заявку на участие в ЭА")]
        i_18001_otpravka_uvedomlenij_o_vnesenii_izmenenij_uchastnikam_razmeshheniya_zakaza__podavshim_zayavku_na_uchastie_v_ea = 18001,

        [CommonTools.Description("Отправка уведомлений о публикации извещения об отказе от проведения ЭА участникам, подавшим заявки")]
        i_19001_otpravka_uvedomlenij_o_publikacii_izveshheniya_ob_otkaze_ot_provedeniya_ea_uchastnikam__podavshim_zayavki = 19001,

        /// <summary>
        /// Also reachable as ParticipantInnLogin, which has this same value.
        /// </summary>
        [CommonTools.Description("Вход участника размещения заказа в закрытую часть системы оператора по ЭЦП")]
        i_20001_vxod_uchastnika_razmeshheniya_zakaza_v_zakrytuyu_chast_sistemy_operatora_po_ecp = 20001,

        [CommonTools.Description("Вход участника размещения заказа в закрытую часть системы оператора по логину/паролю")]
        i_20002_vxod_uchastnika_razmeshheniya_zakaza_v_zakrytuyu_chast_sistemy_operatora_po_loginu_parolyu = 20002,

        /// <summary>
        /// Stage 21 opens by blocking the application's security amount on the operator account. An
        /// acceptance notice, registration and rejection follow.
        /// </summary>
        [CommonTools.Description("Блокировка денежных средств Участника размещения заказа в размере суммы обеспечения заявки на участие в электронном аукционе, размещенных на счете Оператора площадки")]
        i_21001_blokirovka_denezhnyx_sredstv_uchastnika_razmeshheniya_zakaza_v_razmere_summy_obespecheniya_zayavki_na_uchastie_v_elektronnom_aukcione__razmeshhennyx_na_schete_operatora_ploshhadki = 21001,

        [CommonTools.Description("Отправка уведомлений Участнику  о приеме заявки на участие в ЭА")]
        i_21002_otpravka_uvedomlenij_uchastniku__o_prieme_zayavki_na_uchastie_v_ea = 21002,

        [CommonTools.Description("Регистрация заявки на участие в ЭА")]
        i_21003_registraciya_zayavki_na_uchastie_v_ea = 21003,

        [CommonTools.Description("Отклонение заявки участника")]
        i_21004_otklonenie_zayavki_uchastnika = 21004,

        /// <summary>
        /// Stage 22: a withdrawal card, then release of the amount blocked at 21001 once the
        /// withdrawal succeeds.
        /// </summary>
        [CommonTools.Description("Направление карточки на отзыв заявки на участие в ЭА")]
        i_22001_napravlenie_kartochki_na_otzyv_zayavki_na_uchastie_v_ea = 22001,

        [CommonTools.Description("Прекращение блокирования денежных средств Участника размещения заказа в размере обеспечения заявки на участие в открытом аукционе после успешного отзыва заявки")]
        i_22002_prekrashhenie_blokirovaniya_denezhnyx_sredstv_uchastnika_razmeshheniya_zakaza_v_razmere_obespecheniya_zayavki_na_uchastie_v_otkrytom_aukcione_posle_uspeshnogo_otzyva_zayavki = 22002,

        /// <summary>
        /// Stage 23: a price offer is submitted at step 1, including offers the automatic check
        /// refuses, and is accepted or refused at step 2.
        /// </summary>
        [CommonTools.Description("Подача предложения о цене государственного контракта, включая результат автоматического контроля ценового предложения участников, включая непринятые предложения")]
        i_23001_podacha_predlozheniya_o_cene_gosudarstvennogo_kontrakta__vklyuchaya_rezultat_avtomaticheskogo_kontrolya_cenovogo_predlozheniya_uchastnikov__vklyuchaya_neprinyatye_predlozheniya = 23001,

        [CommonTools.Description("Принятие/непринятие предложения о цене государственного контракта, включая результат автоматического контроля ценового предложения участников")]
        i_23002_prinyatie_neprinyatie_predlozheniya_o_cene_gosudarstvennogo_kontrakta__vklyuchaya_rezultat_avtomaticheskogo_kontrolya_cenovogo_predlozheniya_uchastnikov = 23002,

        /// <summary>
        /// Stage 24 registers a request to explain the auction results, acknowledges it, then sends
        /// the explanation to the requester.
        /// </summary>
        [CommonTools.Description("Регистрация запроса о разъяснении результатов открытого аукциона включая результаты обработки запроса")]
        i_24001_registraciya_zaprosa_o_razyasnenii_rezultatov_otkrytogo_aukciona_vklyuchaya_rezultaty_obrabotki_zaprosa_ = 24001,

        [CommonTools.Description("Отправка уведомления участнику, подавшему запрос, о поступлении запроса на разъяснение результатов открытого аукциона в электронной форме")]
        i_24002_otpravka_uvedomleniya_uchastniku__podavshemu_zapros__o_postuplenii_zaprosa_na_razyasnenie_rezultatov_otkrytogo_aukciona_v_elektronnoj_forme = 24002,

        [CommonTools.Description("Отправка разъяснений участнику, подавшему запрос")]
        i_24003_otpravka_razyasnenij_uchastniku__podavshemu_zapros = 24003,

        /// <summary>
        /// Stage 25, steps 1 to 6, tracks the draft contract as it passes from customer to operator
        /// to participant and back. It ends with the copy signed by both sides sent to the
        /// participant.
        /// </summary>
        [CommonTools.Description("Направление Заказчиком проекта контракта Оператору ЭП")]
        i_25001_napravlenie_zakazchikom_proekta_kontrakta_operatoru_ep = 25001,

        [CommonTools.Description("Направление Оператором ЭП проекта контракта Участнику с которым заключается контракт")]
        i_25002_napravlenie_operatorom_ep_proekta_kontrakta_uchastniku_s_kotorym_zaklyuchaetsya_kontrakt = 25002,

        [CommonTools.Description("Направление Участником подписанного контракта Оператору ЭП")]
        i_25003_napravlenie_uchastnikom_podpisannogo_kontrakta_operatoru_ep = 25003,

        [CommonTools.Description("Направление государственного (муниципального) контракта, подписанного участником, Заказчику")]
        i_25004_napravlenie_gosudarstvennogo__kontrakta__podpisannogo_uchastnikom__zakazchiku = 25004,

        [CommonTools.Description("Направление государственного (муниципального) контракта, подписанного Заказчиком Оператору ЭП")]
        i_25005_napravlenie_gosudarstvennogo__kontrakta__podpisannogo_zakazchikom_operatoru_ep = 25005,

        [CommonTools.Description("Направление государственного (муниципального) контракта, подписанного Заказчиком и Участником, Участнику")]
        i_25006_napravlenie_gosudarstvennogo__kontrakta__podpisannogo_zakazchikom_i_uchastnikom__uchastniku = 25006,

        /// <summary>
        /// Steps 7 to 10 carry a disagreement protocol on the draft along the same route, from
        /// participant to operator to customer and back.
        /// </summary>
        [CommonTools.Description("Направление Участником протокола разногласий по проекту контракта Оператору ЭТП")]
        i_25007_napravlenie_uchastnikom_protokola_raznoglasij_po_proektu_kontrakta_operatoru_etp = 25007,

        [CommonTools.Description("Направление протокола разногласий по проекту контракта Оператором ЭТП Заказчику")]
        i_25008_napravlenie_protokola_raznoglasij_po_proektu_kontrakta_operatorom_etp_zakazchiku = 25008,

        [CommonTools.Description("Направление Заказчиком протокола разногласий и проекта контракта Оператору ЭТП")]
        i_25009_napravlenie_zakazchikom_protokola_raznoglasij_i_proekta_kontrakta_operatoru_etp = 25009,

        [CommonTools.Description("Направление Оператором ЭТП протокола разногласий и проекта контракта Участнику")]
        i_25010_napravlenie_operatorom_etp_protokola_raznoglasij_i_proekta_kontrakta_uchastniku = 25010,

        /// <summary>
        /// Stage 26 has one step: the participant is found to have evaded concluding the contract.
        /// </summary>
        [CommonTools.Description("Признание Участника уклонившимся от заключения государственного (муниципального) контракта")]
        i_26001_priznanie_uchastnika_uklonivshimsya_ot_zaklyucheniya_gosudarstvennogo__kontrakta = 26001,

        /// <summary>
        /// Stage 27 tracks a user registration request: sending, a receipt notice, then
        /// administrator approval at step 3 or refusal at step 4.
        /// </summary>
        [CommonTools.Description("Отправка заявки на регистрацию пользователя (добавление пользователя с ЭЦП)")]
        i_27001_otpravka_zayavki_na_registraciyu_polzovatelya = 27001,
        
        [CommonTools.Description("Уведомление о получении заявки на регистрацию нового пользователя")]
        i_27002_uvedomlenie_o_poluchenii_zayavki_na_registraciyu_novogo_polzovatelya_confirmation = 27002,
        
        [CommonTools.Description("Уведомление администратора об одобрении регистрации пользователя")]
        i_27003_uvedomlenie_administratora_ob_odobrenii_registracii_polzovatelya = 27003,
        
        [CommonTools.Description("Уведомление администратора об отказе в регистрации пользователя")]
        i_27004_uvedomlenie_administratora_ob_otkaze_v_registracii_polzovatelya = 27004,

        /// <summary>
        /// Stage 28 has one step: money credited to a participant's account.
        /// </summary>
        [CommonTools.Description("Зачисление денежных средств на счет участника размещения заказа")]
        i_28001_zachislenie_denezhnyx_sredstv_na_schet_uchastnika_razmeshenia_zakaza = 28001,

        /// <summary>
        /// Participant login with a digital signature certificate (the same event as 20001).
        /// </summary>
        [CommonTools.Description("Вход участника размещения заказа в закрытую часть системы оператора по ЭЦП")]
        ParticipantInnLogin = i_20001_vxod_uchastnika_razmeshheniya_zakaza_v_zakrytuyu_chast_sistemy_operatora_po_ecp,

        /// <summary>
        /// Publication records of protocols in the unified information system have their own
        /// stage, 29.
        /// </summary>
        [CommonTools.Description("Протокол публикации в ЕИС")]
        ProtocolPublishedMessage = 29001,
        /// <summary>
        /// Stage 29, step 2: the same publication record, for the clarification protocol.
        /// </summary>
        [CommonTools.Description("Протокол публикации в ЕИС (протокол разъяснений)")]
        ProtocolQueryPublishedMessage = 29002,
        /// <summary>
        /// Step 3 covers the final protocol and holds the largest value in the enum.
        /// </summary>
        [CommonTools.Description("Протокол публикации в ЕИС (итоговый протокол)")]
        ProtocolResultPublishedMessage = 29003,

    }
}
