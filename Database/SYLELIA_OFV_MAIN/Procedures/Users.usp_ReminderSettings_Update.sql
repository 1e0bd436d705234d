-- Sets the download-reminder reports' limits (days).
UPDATE tblReminderSettings SET CardGreen = @cardGreen, CardAmber = @cardAmber, VUGreen = @vuGreen, VUAmber = @vuAmber;
